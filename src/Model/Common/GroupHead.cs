/*
 * Maps rows of dbo.GroupHead to objects and writes them back. Loads run BASE_QUERY and hand the
 * reader to Init, which reads columns by ordinal into each public property and also into a private
 * cached copy; the reader constructor, Refresh and the row-returning lookups all take that path.
 * Save compares every editable property with its copy, so an UPDATE names only the changed columns
 * and must match the loaded LastChangedDateTime, while an INSERT writes all editable columns and
 * takes SeqNum from the identity. PreSave and PostSave fill a blank ProjectNo from SeqNum, and
 * Refresh brings the copies back in line after each save statement that succeeds.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using NLog;

using Zenlavo.Model.Composite;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common.Attachments;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// POJO for Zenlavo Model (dbo.GroupHead).
    /// </summary>
    public partial class GroupHead : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {

        #region STATIC CONSTANTS

        /// <summary>
        /// Shared logger for the class. Save, Refresh, both primary-key Get overloads, Delete and
        /// GetForDescription write caught exceptions to it instead of rethrowing them, so failures
        /// there show up as a log entry plus a null, false, empty or error-carrying result.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(GroupHead).FullName);

        /// <summary>The GroupHead model table.</summary>
        public static readonly string TABLE = @"GroupHead";
        /// <summary>The SeqNum column.</summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>The PartialBillGroup column.</summary>
        public static readonly string CN_PartialBillGroup = "PartialBillGroup";
        /// <summary>The RetainagePercent column.</summary>
        public static readonly string CN_RetainagePercent = "RetainagePercent";
        /// <summary>The RetainageAmount column.</summary>
        public static readonly string CN_RetainageAmount = "RetainageAmount";
        /// <summary>The RetainageDays column.</summary>
        public static readonly string CN_RetainageDays = "RetainageDays";
        /// <summary>The RetainageBilled column.</summary>
        public static readonly string CN_RetainageBilled = "RetainageBilled";
        /// <summary>The Description column.</summary>
        public static readonly string CN_Description = "Description";
        /// <summary>The PrimaryInvoice column.</summary>
        public static readonly string CN_PrimaryInvoice = "PrimaryInvoice";
        /// <summary>The BillNo column.</summary>
        public static readonly string CN_BillNo = "BillNo";
        /// <summary>The ContractDate column.</summary>
        public static readonly string CN_ContractDate = "ContractDate";
        /// <summary>The FinanceCharge column.</summary>
        public static readonly string CN_FinanceCharge = "FinanceCharge";
        /// <summary>The FinalBilled column.</summary>
        public static readonly string CN_FinalBilled = "FinalBilled";
        /// <summary>The ProjectNo column.</summary>
        public static readonly string CN_ProjectNo = "ProjectNo";
        /// <summary>The ContactName1 column.</summary>
        public static readonly string CN_ContactName1 = "ContactName1";
        /// <summary>The ContactPhone1 column.</summary>
        public static readonly string CN_ContactPhone1 = "ContactPhone1";
        /// <summary>The ContactEmail1 column.</summary>
        public static readonly string CN_ContactEmail1 = "ContactEmail1";
        /// <summary>The ContactOther1 column.</summary>
        public static readonly string CN_ContactOther1 = "ContactOther1";
        /// <summary>The ContactName2 column.</summary>
        public static readonly string CN_ContactName2 = "ContactName2";
        /// <summary>The ContactPhone2 column.</summary>
        public static readonly string CN_ContactPhone2 = "ContactPhone2";
        /// <summary>The ContactEmail2 column.</summary>
        public static readonly string CN_ContactEmail2 = "ContactEmail2";
        /// <summary>The ContactOther2 column.</summary>
        public static readonly string CN_ContactOther2 = "ContactOther2";
        /// <summary>The ContactName3 column.</summary>
        public static readonly string CN_ContactName3 = "ContactName3";
        /// <summary>The ContactPhone3 column.</summary>
        public static readonly string CN_ContactPhone3 = "ContactPhone3";
        /// <summary>The ContactEmail3 column.</summary>
        public static readonly string CN_ContactEmail3 = "ContactEmail3";
        /// <summary>The ContactOther3 column.</summary>
        public static readonly string CN_ContactOther3 = "ContactOther3";
        /// <summary>The ContactName4 column.</summary>
        public static readonly string CN_ContactName4 = "ContactName4";
        /// <summary>The ContactPhone4 column.</summary>
        public static readonly string CN_ContactPhone4 = "ContactPhone4";
        /// <summary>The ContactEmail4 column.</summary>
        public static readonly string CN_ContactEmail4 = "ContactEmail4";
        /// <summary>The ContactOther4 column.</summary>
        public static readonly string CN_ContactOther4 = "ContactOther4";
        /// <summary>The Contract column.</summary>
        public static readonly string CN_Contract = "Contract";
        /// <summary>The ContractAmount column.</summary>
        public static readonly string CN_ContractAmount = "ContractAmount";
        /// <summary>The DateToContract column.</summary>
        public static readonly string CN_DateToContract = "DateToContract";
        /// <summary>The InsertedBy column.</summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>The InsertedDateTime column.</summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>The LastChangedBy column.</summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>The LastChangedDateTime column.</summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>The SuspendTotalCalc column.</summary>
        public static readonly string CN_SuspendTotalCalc = "SuspendTotalCalc";
        /// <summary>The Description size.</summary>
        public static readonly int DESCRIPTION_SIZE = 40;
        /// <summary>The ContractDate size.</summary>
        public static readonly int CONTRACTDATE_SIZE = 8;
        /// <summary>The ProjectNo size.</summary>
        public static readonly int PROJECTNO_SIZE = 30;
        /// <summary>The ContactName1 size.</summary>
        public static readonly int CONTACTNAME1_SIZE = 30;
        /// <summary>The ContactPhone1 size.</summary>
        public static readonly int CONTACTPHONE1_SIZE = 12;
        /// <summary>The ContactEmail1 size.</summary>
        public static readonly int CONTACTEMAIL1_SIZE = 100;
        /// <summary>The ContactOther1 size.</summary>
        public static readonly int CONTACTOTHER1_SIZE = 20;
        /// <summary>The ContactName2 size.</summary>
        public static readonly int CONTACTNAME2_SIZE = 30;
        /// <summary>The ContactPhone2 size.</summary>
        public static readonly int CONTACTPHONE2_SIZE = 12;
        /// <summary>The ContactEmail2 size.</summary>
        public static readonly int CONTACTEMAIL2_SIZE = 100;
        /// <summary>The ContactOther2 size.</summary>
        public static readonly int CONTACTOTHER2_SIZE = 20;
        /// <summary>The ContactName3 size.</summary>
        public static readonly int CONTACTNAME3_SIZE = 30;
        /// <summary>The ContactPhone3 size.</summary>
        public static readonly int CONTACTPHONE3_SIZE = 12;
        /// <summary>The ContactEmail3 size.</summary>
        public static readonly int CONTACTEMAIL3_SIZE = 100;
        /// <summary>The ContactOther3 size.</summary>
        public static readonly int CONTACTOTHER3_SIZE = 20;
        /// <summary>The ContactName4 size.</summary>
        public static readonly int CONTACTNAME4_SIZE = 30;
        /// <summary>The ContactPhone4 size.</summary>
        public static readonly int CONTACTPHONE4_SIZE = 12;
        /// <summary>The ContactEmail4 size.</summary>
        public static readonly int CONTACTEMAIL4_SIZE = 100;
        /// <summary>The ContactOther4 size.</summary>
        public static readonly int CONTACTOTHER4_SIZE = 20;
        /// <summary>The DateToContract size.</summary>
        public static readonly int DATETOCONTRACT_SIZE = 8;
        /// <summary>The InsertedBy size.</summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>The LastChangedBy size.</summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #region BASE SQL QUERY
        /// <summary>
        /// Column order here is a contract with Init: the numbers in the trailing comments are the
        /// ordinals Init passes to GetInt32, GetByte, GetDouble and GetString, so inserting a
        /// column anywhere but the end means renumbering every later read. The text ends with a
        /// space after the table hint so callers can append a WHERE clause directly, as Refresh and
        /// Get do; List in the statics part runs it bare and gets every row. WITH(NOLOCK) lets
        /// these reads return data from transactions that have not yet committed.
        /// </summary>
        internal static string BASE_QUERY =
                    @"SELECT " +
                    @"[GroupHead].[SeqNum]," + /* 0 Int32*/
                    @"[GroupHead].[PartialBillGroup]," + /* 1 Byte*/
                    @"[GroupHead].[RetainagePercent]," + /* 2 Double*/
                    @"[GroupHead].[RetainageAmount]," + /* 3 Double*/
                    @"[GroupHead].[RetainageDays]," + /* 4 Int32*/
                    @"[GroupHead].[RetainageBilled]," + /* 5 Byte*/
                    @"[GroupHead].[Description]," + /* 6 String*/
                    @"[GroupHead].[PrimaryInvoice]," + /* 7 Int32*/
                    @"[GroupHead].[BillNo]," + /* 8 Int32*/
                    @"[GroupHead].[ContractDate]," + /* 9 String*/
                    @"[GroupHead].[FinanceCharge]," + /* 10 Byte*/
                    @"[GroupHead].[FinalBilled]," + /* 11 Byte*/
                    @"[GroupHead].[ProjectNo]," + /* 12 String*/
                    @"[GroupHead].[ContactName1]," + /* 13 String*/
                    @"[GroupHead].[ContactPhone1]," + /* 14 String*/
                    @"[GroupHead].[ContactEmail1]," + /* 15 String*/
                    @"[GroupHead].[ContactOther1]," + /* 16 String*/
                    @"[GroupHead].[ContactName2]," + /* 17 String*/
                    @"[GroupHead].[ContactPhone2]," + /* 18 String*/
                    @"[GroupHead].[ContactEmail2]," + /* 19 String*/
                    @"[GroupHead].[ContactOther2]," + /* 20 String*/
                    @"[GroupHead].[ContactName3]," + /* 21 String*/
                    @"[GroupHead].[ContactPhone3]," + /* 22 String*/
                    @"[GroupHead].[ContactEmail3]," + /* 23 String*/
                    @"[GroupHead].[ContactOther3]," + /* 24 String*/
                    @"[GroupHead].[ContactName4]," + /* 25 String*/
                    @"[GroupHead].[ContactPhone4]," + /* 26 String*/
                    @"[GroupHead].[ContactEmail4]," + /* 27 String*/
                    @"[GroupHead].[ContactOther4]," + /* 28 String*/
                    @"[GroupHead].[Contract]," + /* 29 Byte*/
                    @"[GroupHead].[ContractAmount]," + /* 30 Double*/
                    @"[GroupHead].[DateToContract]," + /* 31 String*/
                    @"[GroupHead].[InsertedBy]," + /* 32 String*/
                    @"[GroupHead].[InsertedDateTime]," + /* 33 DateTime? */
                    @"[GroupHead].[LastChangedBy]," + /* 34 String*/
                    @"[GroupHead].[LastChangedDateTime]," + /* 35 DateTime? */
                    @"[GroupHead].[SuspendTotalCalc]" + /* 36 Byte*/
                    @" FROM [dbo].[GroupHead] WITH(NOLOCK) ";
        #endregion

        #endregion

        #region CACHED FIELD VALUES

        /// <summary>
        /// These fields hold the values last read from or written to the database, while the
        /// properties of the same names hold the working values. For each editable column, Save
        /// treats the column as dirty when its property differs from the field here, and
        /// ResetFromCached copies these back. Init, the constructors and Delete move property and
        /// field together, whereas assigning only a property, as Merge and the custom constructor
        /// do, is what marks a column for the next UPDATE.
        /// </summary>
        private int _seqNum = 0;
        private bool _partialBillGroup = false;
        private double _retainagePercent = 0;
        private double _retainageAmount = 0;
        private int _retainageDays = 0;
        private bool _retainageBilled = false;
        private string _description = "";
        private int _primaryInvoice = 0;
        private int _billNo = 0;
        /// <summary>
        /// ContractDate and DateToContract hold Date instances rather than strings; both start
        /// null, and Init parses them from string columns.
        /// </summary>
        private Zenlavo.Model.Types.Date _contractDate = null;
        private bool _financeCharge = false;
        private bool _finalBilled = false;
        private string _projectNo = "";
        private string _contactName1 = "";
        private string _contactPhone1 = "";
        private string _contactEmail1 = "";
        private string _contactOther1 = "";
        private string _contactName2 = "";
        private string _contactPhone2 = "";
        private string _contactEmail2 = "";
        private string _contactOther2 = "";
        private string _contactName3 = "";
        private string _contactPhone3 = "";
        private string _contactEmail3 = "";
        private string _contactOther3 = "";
        private string _contactName4 = "";
        private string _contactPhone4 = "";
        private string _contactEmail4 = "";
        private string _contactOther4 = "";
        private bool _contract = false;
        private double _contractAmount = 0;
        private Zenlavo.Model.Types.Date _dateToContract = null;
        private string _insertedBy = "";
        /// <summary>
        /// LastChangedDateTime doubles as the concurrency token in the WHERE clause of Save's
        /// UPDATE, so a null value here produces the IS NULL form of that check.
        /// </summary>
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        private bool _suspendTotalCalc = false;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Create a new unsaved GroupHead.
        /// </summary>
        public GroupHead()
            : base()
        {
            // Default values
            this.SeqNum = _seqNum = 0;
            // Each default is assigned to the property and the cached field at once, so a new
            // object starts with no dirty columns. Save still writes every editable column for it,
            // because SeqNum 0 sends it down the INSERT branch, which does not look at dirtiness.
            this.PartialBillGroup = _partialBillGroup = false;
            this.RetainagePercent = _retainagePercent = 0;
            this.RetainageAmount = _retainageAmount = 0;
            this.RetainageDays = _retainageDays = 0;
            this.RetainageBilled = _retainageBilled = false;
            this.Description = _description = "";
            this.PrimaryInvoice = _primaryInvoice = 0;
            this.BillNo = _billNo = 0;
            this.ContractDate = _contractDate = null;
            this.FinanceCharge = _financeCharge = false;
            this.FinalBilled = _finalBilled = false;
            this.ProjectNo = _projectNo = "";
            this.ContactName1 = _contactName1 = "";
            this.ContactPhone1 = _contactPhone1 = "";
            this.ContactEmail1 = _contactEmail1 = "";
            this.ContactOther1 = _contactOther1 = "";
            this.ContactName2 = _contactName2 = "";
            this.ContactPhone2 = _contactPhone2 = "";
            this.ContactEmail2 = _contactEmail2 = "";
            this.ContactOther2 = _contactOther2 = "";
            this.ContactName3 = _contactName3 = "";
            this.ContactPhone3 = _contactPhone3 = "";
            this.ContactEmail3 = _contactEmail3 = "";
            this.ContactOther3 = _contactOther3 = "";
            this.ContactName4 = _contactName4 = "";
            this.ContactPhone4 = _contactPhone4 = "";
            this.ContactEmail4 = _contactEmail4 = "";
            this.ContactOther4 = _contactOther4 = "";
            this.Contract = _contract = false;
            this.ContractAmount = _contractAmount = 0;
            this.DateToContract = _dateToContract = null;
            this.InsertedBy = _insertedBy = "";
            // The audit fields start empty or null here. Save never writes them, so after an
            // insert they take whatever values Refresh reads back from the new row.
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            this.SuspendTotalCalc = _suspendTotalCalc = false;
            // AddOnInit runs after every default is in place and is passed true only here. The
            // copy, reader, merge and custom constructor paths call it again with false, so an
            // object built through those constructors sees it twice, first with true and then with
            // false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy-constructor. Create a GroupHead by copying an existing GroupHead.
        /// </summary>
        /// <remarks>This COPIES the data from parameter 'grouphead'. It DOES NOT copy or point to the reference.</remarks>
        /// <param name="grouphead">Reference to the GroupHead to copy from.</param>
        /// <param name="clearPrimaryKey">True to clear the primary key (creates unsaved POJO), false to copy it as well (creates a clone).</param>
        public GroupHead(GroupHead grouphead, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the object exactly as the default constructor built it, with
            // SeqNum 0, and AddOnInit is not called a second time.
            if (grouphead != null)
            {
                // Primary key
                if (!clearPrimaryKey)
                {
                    // With the default clearPrimaryKey of true, SeqNum stays 0, so
                    // ExistsInDatabase is false and the next Save inserts a new row. Passing false
                    // keeps the source key and makes a clone whose Save targets the same row;
                    // because property and cache start equal, that Save sends no UPDATE unless
                    // something is edited or PreSave fills a blank ProjectNo.
                    this.SeqNum = _seqNum = grouphead.SeqNum;
                }
                // Non-primary key
                this.PartialBillGroup = _partialBillGroup = grouphead.PartialBillGroup;
                this.RetainagePercent = _retainagePercent = grouphead.RetainagePercent;
                this.RetainageAmount = _retainageAmount = grouphead.RetainageAmount;
                this.RetainageDays = _retainageDays = grouphead.RetainageDays;
                this.RetainageBilled = _retainageBilled = grouphead.RetainageBilled;
                this.Description = _description = grouphead.Description;
                this.PrimaryInvoice = _primaryInvoice = grouphead.PrimaryInvoice;
                this.BillNo = _billNo = grouphead.BillNo;
                // ContractDate and DateToContract are assigned by reference, so the copy and the
                // source share the same Date instances. Replacing the property on one object
                // leaves the other alone, but any change made inside a shared instance is seen by
                // both.
                this.ContractDate = _contractDate = grouphead.ContractDate;
                this.FinanceCharge = _financeCharge = grouphead.FinanceCharge;
                this.FinalBilled = _finalBilled = grouphead.FinalBilled;
                this.ProjectNo = _projectNo = grouphead.ProjectNo;
                this.ContactName1 = _contactName1 = grouphead.ContactName1;
                this.ContactPhone1 = _contactPhone1 = grouphead.ContactPhone1;
                this.ContactEmail1 = _contactEmail1 = grouphead.ContactEmail1;
                this.ContactOther1 = _contactOther1 = grouphead.ContactOther1;
                this.ContactName2 = _contactName2 = grouphead.ContactName2;
                this.ContactPhone2 = _contactPhone2 = grouphead.ContactPhone2;
                this.ContactEmail2 = _contactEmail2 = grouphead.ContactEmail2;
                this.ContactOther2 = _contactOther2 = grouphead.ContactOther2;
                this.ContactName3 = _contactName3 = grouphead.ContactName3;
                this.ContactPhone3 = _contactPhone3 = grouphead.ContactPhone3;
                this.ContactEmail3 = _contactEmail3 = grouphead.ContactEmail3;
                this.ContactOther3 = _contactOther3 = grouphead.ContactOther3;
                this.ContactName4 = _contactName4 = grouphead.ContactName4;
                this.ContactPhone4 = _contactPhone4 = grouphead.ContactPhone4;
                this.ContactEmail4 = _contactEmail4 = grouphead.ContactEmail4;
                this.ContactOther4 = _contactOther4 = grouphead.ContactOther4;
                this.Contract = _contract = grouphead.Contract;
                this.ContractAmount = _contractAmount = grouphead.ContractAmount;
                this.DateToContract = _dateToContract = grouphead.DateToContract;
                // The audit values are copied too, including LastChangedDateTime, so a clone that
                // keeps its key carries the same concurrency token as its source into Save's WHERE
                // clause.
                this.InsertedBy = _insertedBy = grouphead.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = grouphead.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = grouphead.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = grouphead.LastChangedDateTime;
                this.SuspendTotalCalc = _suspendTotalCalc = grouphead.SuspendTotalCalc;
                // Called with false after the copy; by this point the object has already seen
                // AddOnInit(true) from the chained default constructor.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Create new GroupHead from SqlDataReader.
        /// </summary>
        /// <param name="rs">The open SqlDataReader with unread GroupHead results.</param>
        internal GroupHead(SqlDataReader rs)
            : this()
        {
            // The reader must already be positioned on a row, which its callers ensure by calling
            // Read first, and its columns must follow BASE_QUERY's order. The chained default
            // constructor runs first and calls AddOnInit(true); Init then overwrites every value
            // before AddOnInit(false) runs.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initialize data from open SqlDataReader.
        /// </summary>
        /// <param name="rs">The open SqlDataReader with unread GroupHead results.</param>
        private void Init(SqlDataReader rs)
        {
            // Init sets property and cache together, so the object is clean afterwards and any
            // unsaved edits are lost; Refresh relies on this. The typed getters throw on a
            // database NULL and on a type mismatch. Apart from the two timestamp ordinals, every
            // column read here must therefore be non-null and of the type its getter expects.
            this.SeqNum = _seqNum = rs.GetInt32(0);
            // The flag columns arrive as bytes and are turned into bool through ConvertType, with
            // false passed as its second argument. The same conversion is used at ordinals 5, 10,
            // 11, 29 and 36.
            this.PartialBillGroup = _partialBillGroup = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(1), false);
            this.RetainagePercent = _retainagePercent = rs.GetDouble(2);
            this.RetainageAmount = _retainageAmount = rs.GetDouble(3);
            this.RetainageDays = _retainageDays = rs.GetInt32(4);
            this.RetainageBilled = _retainageBilled = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(5), false);
            // String columns pass through EvalStringIgnoreTab before being stored in both the
            // property and the cache, so Save's later comparison is made against that processed
            // text rather than the raw column value.
            this.Description = _description = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.PrimaryInvoice = _primaryInvoice = rs.GetInt32(7);
            this.BillNo = _billNo = rs.GetInt32(8);
            // ContractDate comes from a string column, with CONTRACTDATE_SIZE as its size
            // constant, and is parsed into a Date by DateFromString. DateToContract at ordinal 31
            // is read the same way.
            this.ContractDate = _contractDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(9));
            this.FinanceCharge = _financeCharge = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(10), false);
            this.FinalBilled = _finalBilled = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(11), false);
            this.ProjectNo = _projectNo = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.ContactName1 = _contactName1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.ContactPhone1 = _contactPhone1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.ContactEmail1 = _contactEmail1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(15));
            this.ContactOther1 = _contactOther1 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.ContactName2 = _contactName2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(17));
            this.ContactPhone2 = _contactPhone2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));
            this.ContactEmail2 = _contactEmail2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));
            this.ContactOther2 = _contactOther2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(20));
            this.ContactName3 = _contactName3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(21));
            this.ContactPhone3 = _contactPhone3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22));
            this.ContactEmail3 = _contactEmail3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(23));
            this.ContactOther3 = _contactOther3 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(24));
            this.ContactName4 = _contactName4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(25));
            this.ContactPhone4 = _contactPhone4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(26));
            this.ContactEmail4 = _contactEmail4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(27));
            this.ContactOther4 = _contactOther4 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(28));
            this.Contract = _contract = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(29), false);
            this.ContractAmount = _contractAmount = rs.GetDouble(30);
            this.DateToContract = _dateToContract = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(31));
            this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(32));
            // The two timestamp ordinals are read through GetNullableDate into DateTime? values,
            // rather than with a typed getter as every other column is.
            this.InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 33);
            this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(34));
            this.LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 35);
            this.SuspendTotalCalc = _suspendTotalCalc = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(36), false);
        }

        #endregion

        #region MERGE

        /// <summary>
        /// Update this GroupHead using values from another.
        /// </summary>
        /// <param name="grouphead">Reference to GroupHead from where updated values will be copied from.</param>
        public void Merge(GroupHead grouphead)
        {
            // A null source changes nothing. Merge writes only the properties and never the cached
            // fields, so every merged value that differs from the last load becomes dirty and goes
            // into the next UPDATE. SeqNum is left alone, so the target row stays this object's
            // own row.
            if (grouphead != null)
            {
                // Non-primary key
                this.PartialBillGroup = grouphead.PartialBillGroup;
                this.RetainagePercent = grouphead.RetainagePercent;
                this.RetainageAmount = grouphead.RetainageAmount;
                this.RetainageDays = grouphead.RetainageDays;
                this.RetainageBilled = grouphead.RetainageBilled;
                this.Description = grouphead.Description;
                this.PrimaryInvoice = grouphead.PrimaryInvoice;
                this.BillNo = grouphead.BillNo;
                this.ContractDate = grouphead.ContractDate;
                this.FinanceCharge = grouphead.FinanceCharge;
                this.FinalBilled = grouphead.FinalBilled;
                this.ProjectNo = grouphead.ProjectNo;
                this.ContactName1 = grouphead.ContactName1;
                this.ContactPhone1 = grouphead.ContactPhone1;
                this.ContactEmail1 = grouphead.ContactEmail1;
                this.ContactOther1 = grouphead.ContactOther1;
                this.ContactName2 = grouphead.ContactName2;
                this.ContactPhone2 = grouphead.ContactPhone2;
                this.ContactEmail2 = grouphead.ContactEmail2;
                this.ContactOther2 = grouphead.ContactOther2;
                this.ContactName3 = grouphead.ContactName3;
                this.ContactPhone3 = grouphead.ContactPhone3;
                this.ContactEmail3 = grouphead.ContactEmail3;
                this.ContactOther3 = grouphead.ContactOther3;
                this.ContactName4 = grouphead.ContactName4;
                this.ContactPhone4 = grouphead.ContactPhone4;
                this.ContactEmail4 = grouphead.ContactEmail4;
                this.ContactOther4 = grouphead.ContactOther4;
                this.Contract = grouphead.Contract;
                this.ContractAmount = grouphead.ContractAmount;
                this.DateToContract = grouphead.DateToContract;
                // The audit properties are merged as well. Save does not write them, but it does
                // put LastChangedDateTime into the UPDATE's WHERE clause, so after a merge the
                // concurrency check compares the row against the source object's timestamp rather
                // than the one this object loaded.
                this.InsertedBy = grouphead.InsertedBy;
                this.InsertedDateTime = grouphead.InsertedDateTime;
                this.LastChangedBy = grouphead.LastChangedBy;
                this.LastChangedDateTime = grouphead.LastChangedDateTime;
                this.SuspendTotalCalc = grouphead.SuspendTotalCalc;
            }
            // This call sits outside the null check, so AddOnInit(false) runs even when the source
            // is null.
            AddOnInit(false);
        }

        #endregion

        #region PROPERTIES

        /// <summary>Gets or sets the SeqNum.</summary>
        public int SeqNum { get; internal set; }
        /// <summary>Gets or sets the PartialBillGroup.</summary>
        public bool PartialBillGroup { get; set; }
        /// <summary>Gets or sets the RetainagePercent.</summary>
        public double RetainagePercent { get; set; }
        /// <summary>Gets or sets the RetainageAmount.</summary>
        public double RetainageAmount { get; set; }
        /// <summary>Gets or sets the RetainageDays.</summary>
        public int RetainageDays { get; set; }
        /// <summary>Gets or sets the RetainageBilled.</summary>
        public bool RetainageBilled { get; set; }
        /// <summary>Gets or sets the Description.</summary>
        public string Description { get; set; }
        /// <summary>Gets or sets the PrimaryInvoice.</summary>
        public int PrimaryInvoice { get; set; }
        /// <summary>Gets or sets the BillNo.</summary>
        public int BillNo { get; set; }
        /// <summary>Gets or sets the ContractDate.</summary>
        public Zenlavo.Model.Types.Date ContractDate { get; set; }
        /// <summary>Gets or sets the FinanceCharge.</summary>
        public bool FinanceCharge { get; set; }
        /// <summary>Gets or sets the FinalBilled.</summary>
        public bool FinalBilled { get; set; }
        /// <summary>Gets or sets the ProjectNo.</summary>
        public string ProjectNo { get; set; }
        /// <summary>Gets or sets the ContactName1.</summary>
        public string ContactName1 { get; set; }
        /// <summary>Gets or sets the ContactPhone1.</summary>
        public string ContactPhone1 { get; set; }
        /// <summary>Gets or sets the ContactEmail1.</summary>
        public string ContactEmail1 { get; set; }
        /// <summary>Gets or sets the ContactOther1.</summary>
        public string ContactOther1 { get; set; }
        /// <summary>Gets or sets the ContactName2.</summary>
        public string ContactName2 { get; set; }
        /// <summary>Gets or sets the ContactPhone2.</summary>
        public string ContactPhone2 { get; set; }
        /// <summary>Gets or sets the ContactEmail2.</summary>
        public string ContactEmail2 { get; set; }
        /// <summary>Gets or sets the ContactOther2.</summary>
        public string ContactOther2 { get; set; }
        /// <summary>Gets or sets the ContactName3.</summary>
        public string ContactName3 { get; set; }
        /// <summary>Gets or sets the ContactPhone3.</summary>
        public string ContactPhone3 { get; set; }
        /// <summary>Gets or sets the ContactEmail3.</summary>
        public string ContactEmail3 { get; set; }
        /// <summary>Gets or sets the ContactOther3.</summary>
        public string ContactOther3 { get; set; }
        /// <summary>Gets or sets the ContactName4.</summary>
        public string ContactName4 { get; set; }
        /// <summary>Gets or sets the ContactPhone4.</summary>
        public string ContactPhone4 { get; set; }
        /// <summary>Gets or sets the ContactEmail4.</summary>
        public string ContactEmail4 { get; set; }
        /// <summary>Gets or sets the ContactOther4.</summary>
        public string ContactOther4 { get; set; }
        /// <summary>Gets or sets the Contract.</summary>
        public bool Contract { get; set; }
        /// <summary>Gets or sets the ContractAmount.</summary>
        public double ContractAmount { get; set; }
        /// <summary>Gets or sets the DateToContract.</summary>
        public Zenlavo.Model.Types.Date DateToContract { get; set; }
        /// <summary>Gets or sets the InsertedBy.</summary>
        public string InsertedBy { get; internal set; }
        /// <summary>Gets or sets the InsertedDateTime.</summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>Gets or sets the LastChangedBy.</summary>
        public string LastChangedBy { get; internal set; }
        /// <summary>Gets or sets the LastChangedDateTime.</summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>Gets or sets the SuspendTotalCalc.</summary>
        public bool SuspendTotalCalc { get; set; }

        /// <summary>True if this GroupHead has been saved into the actual database, false otherwise.</summary>
        /// <remarks>This considers any POJO with SeqNum=0 as a new unsaved POJO, ExistsInDatabase will return false.</remarks>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        /// <summary>Returns false if ExistsInDatabase is true, true otherwise.</summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>The default or major friendly identity of persistent model. This can be a key or a composite of keys.</summary>
        public override string DefaultFriendlyIdentity { get { return SeqNum.ToString(); } }

        /// <summary>The friendly name of persistent model in singular form.</summary>
        /// <example>Inventory Item, Customer, Invoice.</example>
        public override string DefaultFriendlyName { get { return TABLE; } }

        #endregion

        #region SAVE

        /// <summary>
        /// Save GroupHead to database. Could be an INSERT or an UPDATE depending on values.
        /// </summary>
        /// <param name="skipValidation">True to bypass data validation before committing save to database, false otherwise.</param>
        /// <returns>List of operation responses. Check IsError to determine if operation is a total success.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // ret stays null until one of the branches assigns it; the catch creates it when an
            // exception is thrown before that point.
            OperationResponseList ret = null;
            // val is only assigned when validation is not skipped; it is created fresh for each
            // save.
            IDataValidator val = null;
            try
            {
                // Each save obtains its own command from DbLogon and disposes of it at the end of
                // this using block; PostSave opens a second command while this one is still alive.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch depends only on SeqNum: a non-zero key means UPDATE and zero
                    // means INSERT. A copy made with the default clearPrimaryKey and an object
                    // reset by a successful Delete both take the INSERT path.
                    if (this.ExistsInDatabase)
                    {
                        #region UPDATE

                        // Prepare response
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // Pre-save
                        PreSave(ret, skipValidation);
                        // Validation
                        if (!skipValidation)
                        {
                            // A fresh validator runs after PreSave, so it sees any ProjectNo that
                            // PreSave filled in. Its result is stored on ret, and the statement
                            // below runs only when ret reports no error at this point.
                            val = GetDataValidator();
                            ret.Validation = val.Validate(ModelOperation.Update);
                        }
                        // Execute operation
                        if (!ret.IsError)
                        {
                            // Start query
                            bool first = true;
                            // first controls the comma between SET items, and fireUpdate records
                            // that at least one column went in. For example, if only Description
                            // and BillNo changed, the text becomes UPDATE [dbo].[GroupHead] SET
                            // [Description]=@Description,[BillNo]=@BillNo followed by the WHERE
                            // clause, with three parameters, or four when LastChangedDateTime has
                            // a value.
                            bool fireUpdate = false;
                            // Columns are appended in the same fixed order on every save. SeqNum
                            // and the four audit columns have no dirty check below, so this method
                            // never updates them.
                            cmd.CommandText = @"UPDATE [dbo].[GroupHead] SET ";
                            #region UPDATE FIELDS
                            // Check each field if dirty (changed) and write
                            if (this.PartialBillGroup != this._partialBillGroup)
                            {
                                // Each dirty block follows one pattern: append the SET item, add a
                                // parameter of the same name, then set both flags. A new column
                                // needs all three steps, with matching names in the SET text and
                                // the parameter.
                                cmd.CommandText += (!first ? "," : "") + "[PartialBillGroup]=@PartialBillGroup";
                                SqlHelper.AddWithValue(cmd, "@PartialBillGroup", this.PartialBillGroup);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            // Doubles are compared with exact inequality, so any difference
                            // between the property and the loaded value, however small, makes the
                            // column dirty.
                            if (this.RetainagePercent != this._retainagePercent)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[RetainagePercent]=@RetainagePercent";
                                SqlHelper.AddWithValue(cmd, "@RetainagePercent", this.RetainagePercent);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.RetainageAmount != this._retainageAmount)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[RetainageAmount]=@RetainageAmount";
                                SqlHelper.AddWithValue(cmd, "@RetainageAmount", this.RetainageAmount);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.RetainageDays != this._retainageDays)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[RetainageDays]=@RetainageDays";
                                SqlHelper.AddWithValue(cmd, "@RetainageDays", this.RetainageDays);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.RetainageBilled != this._retainageBilled)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[RetainageBilled]=@RetainageBilled";
                                SqlHelper.AddWithValue(cmd, "@RetainageBilled", this.RetainageBilled);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            // String comparison is by value and case-sensitive, and a null
                            // property compared with a cached empty string counts as a change.
                            if (this.Description != this._description)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Description]=@Description";
                                // Strings are sent as VarChar with the column size. EvalSqlString
                                // prepares the value first; the *_SIZE constants must track the
                                // schema.
                                SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, GroupHead.EvalSqlString(false, true, this.Description));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.PrimaryInvoice != this._primaryInvoice)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[PrimaryInvoice]=@PrimaryInvoice";
                                SqlHelper.AddWithValue(cmd, "@PrimaryInvoice", this.PrimaryInvoice);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.BillNo != this._billNo)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[BillNo]=@BillNo";
                                SqlHelper.AddWithValue(cmd, "@BillNo", this.BillNo);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            // ContractDate is compared with the Date type's != operator and sent
                            // through the untyped AddWithValue overload, unlike the strings, which
                            // carry an explicit VarChar type and size.
                            if (this.ContractDate != this._contractDate)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContractDate]=@ContractDate";
                                SqlHelper.AddWithValue(cmd, "@ContractDate", this.ContractDate);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.FinanceCharge != this._financeCharge)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[FinanceCharge]=@FinanceCharge";
                                SqlHelper.AddWithValue(cmd, "@FinanceCharge", this.FinanceCharge);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.FinalBilled != this._finalBilled)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[FinalBilled]=@FinalBilled";
                                SqlHelper.AddWithValue(cmd, "@FinalBilled", this.FinalBilled);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            // When ProjectNo was blank on an existing row, PreSave has already
                            // replaced it, and this block writes that generated value.
                            if (this.ProjectNo != this._projectNo)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ProjectNo]=@ProjectNo";
                                SqlHelper.AddWithValue(cmd, "@ProjectNo", System.Data.SqlDbType.VarChar, PROJECTNO_SIZE, GroupHead.EvalSqlString(false, true, this.ProjectNo));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            // The contact columns form four numbered sets of name, phone, email
                            // and other, and every set uses the same sizes of 30, 12, 100 and 20
                            // characters.
                            if (this.ContactName1 != this._contactName1)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactName1]=@ContactName1";
                                SqlHelper.AddWithValue(cmd, "@ContactName1", System.Data.SqlDbType.VarChar, CONTACTNAME1_SIZE, GroupHead.EvalSqlString(false, true, this.ContactName1));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactPhone1 != this._contactPhone1)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactPhone1]=@ContactPhone1";
                                SqlHelper.AddWithValue(cmd, "@ContactPhone1", System.Data.SqlDbType.VarChar, CONTACTPHONE1_SIZE, GroupHead.EvalSqlString(false, true, this.ContactPhone1));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactEmail1 != this._contactEmail1)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactEmail1]=@ContactEmail1";
                                SqlHelper.AddWithValue(cmd, "@ContactEmail1", System.Data.SqlDbType.VarChar, CONTACTEMAIL1_SIZE, GroupHead.EvalSqlString(false, true, this.ContactEmail1));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactOther1 != this._contactOther1)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactOther1]=@ContactOther1";
                                SqlHelper.AddWithValue(cmd, "@ContactOther1", System.Data.SqlDbType.VarChar, CONTACTOTHER1_SIZE, GroupHead.EvalSqlString(false, true, this.ContactOther1));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactName2 != this._contactName2)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactName2]=@ContactName2";
                                SqlHelper.AddWithValue(cmd, "@ContactName2", System.Data.SqlDbType.VarChar, CONTACTNAME2_SIZE, GroupHead.EvalSqlString(false, true, this.ContactName2));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactPhone2 != this._contactPhone2)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactPhone2]=@ContactPhone2";
                                SqlHelper.AddWithValue(cmd, "@ContactPhone2", System.Data.SqlDbType.VarChar, CONTACTPHONE2_SIZE, GroupHead.EvalSqlString(false, true, this.ContactPhone2));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactEmail2 != this._contactEmail2)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactEmail2]=@ContactEmail2";
                                SqlHelper.AddWithValue(cmd, "@ContactEmail2", System.Data.SqlDbType.VarChar, CONTACTEMAIL2_SIZE, GroupHead.EvalSqlString(false, true, this.ContactEmail2));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactOther2 != this._contactOther2)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactOther2]=@ContactOther2";
                                SqlHelper.AddWithValue(cmd, "@ContactOther2", System.Data.SqlDbType.VarChar, CONTACTOTHER2_SIZE, GroupHead.EvalSqlString(false, true, this.ContactOther2));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactName3 != this._contactName3)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactName3]=@ContactName3";
                                SqlHelper.AddWithValue(cmd, "@ContactName3", System.Data.SqlDbType.VarChar, CONTACTNAME3_SIZE, GroupHead.EvalSqlString(false, true, this.ContactName3));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactPhone3 != this._contactPhone3)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactPhone3]=@ContactPhone3";
                                SqlHelper.AddWithValue(cmd, "@ContactPhone3", System.Data.SqlDbType.VarChar, CONTACTPHONE3_SIZE, GroupHead.EvalSqlString(false, true, this.ContactPhone3));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactEmail3 != this._contactEmail3)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactEmail3]=@ContactEmail3";
                                SqlHelper.AddWithValue(cmd, "@ContactEmail3", System.Data.SqlDbType.VarChar, CONTACTEMAIL3_SIZE, GroupHead.EvalSqlString(false, true, this.ContactEmail3));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactOther3 != this._contactOther3)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactOther3]=@ContactOther3";
                                SqlHelper.AddWithValue(cmd, "@ContactOther3", System.Data.SqlDbType.VarChar, CONTACTOTHER3_SIZE, GroupHead.EvalSqlString(false, true, this.ContactOther3));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactName4 != this._contactName4)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactName4]=@ContactName4";
                                SqlHelper.AddWithValue(cmd, "@ContactName4", System.Data.SqlDbType.VarChar, CONTACTNAME4_SIZE, GroupHead.EvalSqlString(false, true, this.ContactName4));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactPhone4 != this._contactPhone4)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactPhone4]=@ContactPhone4";
                                SqlHelper.AddWithValue(cmd, "@ContactPhone4", System.Data.SqlDbType.VarChar, CONTACTPHONE4_SIZE, GroupHead.EvalSqlString(false, true, this.ContactPhone4));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactEmail4 != this._contactEmail4)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactEmail4]=@ContactEmail4";
                                SqlHelper.AddWithValue(cmd, "@ContactEmail4", System.Data.SqlDbType.VarChar, CONTACTEMAIL4_SIZE, GroupHead.EvalSqlString(false, true, this.ContactEmail4));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContactOther4 != this._contactOther4)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContactOther4]=@ContactOther4";
                                SqlHelper.AddWithValue(cmd, "@ContactOther4", System.Data.SqlDbType.VarChar, CONTACTOTHER4_SIZE, GroupHead.EvalSqlString(false, true, this.ContactOther4));
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.Contract != this._contract)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Contract]=@Contract";
                                SqlHelper.AddWithValue(cmd, "@Contract", this.Contract);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.ContractAmount != this._contractAmount)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ContractAmount]=@ContractAmount";
                                SqlHelper.AddWithValue(cmd, "@ContractAmount", this.ContractAmount);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            if (this.DateToContract != this._dateToContract)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[DateToContract]=@DateToContract";
                                SqlHelper.AddWithValue(cmd, "@DateToContract", this.DateToContract);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            // SuspendTotalCalc is the last column checked. The four audit columns
                            // sit between it and DateToContract in BASE_QUERY, but they are
                            // skipped here.
                            if (this.SuspendTotalCalc != this._suspendTotalCalc)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[SuspendTotalCalc]=@SuspendTotalCalc";
                                SqlHelper.AddWithValue(cmd, "@SuspendTotalCalc", this.SuspendTotalCalc);
                                fireUpdate = true; // Has at least one dirty
                                first = false;
                            }
                            #endregion
                            // WHERE clause and add primary keys
                            cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
                            // SeqNum, and the LastChangedDateTime parameter when it has a value,
                            // are added even when no column is dirty; they go unused in that case,
                            // because the command only runs when fireUpdate is true.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // The check needs two forms because in SQL a comparison with NULL
                            // never matches. A row loaded with a null LastChangedDateTime is
                            // matched with IS NULL, and any other row with equality against the
                            // loaded value. If the row has changed since it was loaded, neither
                            // form matches it.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                // This relies on the trailing space after @SeqNum in the WHERE
                                // text to separate AND from it; the equality branch below relies
                                // on the same space.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // Fire query only if at least 1 field is dirty
                            if (fireUpdate)
                            {
                                // The 1 is the number of rows this update is expected to affect. A
                                // stale LastChangedDateTime or an already deleted row leaves the
                                // count at zero, and ret1 carries the outcome.
                                SqlResponse ret1 = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1); // Expect only 1 row affected
                                ret.AddResult("Save", ret1);
                                // On success, Refresh reloads the whole row, which makes property
                                // and cache equal again and picks up audit values that the
                                // statement did not set. If the write failed, the properties keep
                                // the caller's edits and stay dirty.
                                if (!ret1.IsError)
                                {
                                    // Successful, so refresh cached data
                                    this.Refresh();
                                }
                            }
                            // Post-save
                            PostSave(ret, skipValidation);
                        }

                        #endregion
                    }
                    else
                    {
                        #region INSERT

                        // Prepare response
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // Pre-save
                        PreSave(ret, skipValidation);
                        // Validation
                        if (!skipValidation)
                        {
                            // Insert validation uses ModelOperation.Insert. PreSave has already
                            // run, but it changes nothing for an insert, because its ProjectNo
                            // default applies only to rows that already have a key.
                            val = GetDataValidator();
                            ret.Validation = val.Validate(ModelOperation.Insert);
                        }
                        // Execute operation
                        if (!ret.IsError)
                        {
                            // Insert query
                            cmd.CommandText = @"INSERT INTO [dbo].[GroupHead] ([PartialBillGroup],[RetainagePercent],[RetainageAmount],[RetainageDays],[RetainageBilled],[Description],[PrimaryInvoice],[BillNo],[ContractDate],[FinanceCharge],[FinalBilled],[ProjectNo],[ContactName1],[ContactPhone1],[ContactEmail1],[ContactOther1],[ContactName2],[ContactPhone2],[ContactEmail2],[ContactOther2],[ContactName3],[ContactPhone3],[ContactEmail3],[ContactOther3],[ContactName4],[ContactPhone4],[ContactEmail4],[ContactOther4],[Contract],[ContractAmount],[DateToContract],[SuspendTotalCalc]) VALUES (@PartialBillGroup,@RetainagePercent,@RetainageAmount,@RetainageDays,@RetainageBilled,@Description,@PrimaryInvoice,@BillNo,@ContractDate,@FinanceCharge,@FinalBilled,@ProjectNo,@ContactName1,@ContactPhone1,@ContactEmail1,@ContactOther1,@ContactName2,@ContactPhone2,@ContactEmail2,@ContactOther2,@ContactName3,@ContactPhone3,@ContactEmail3,@ContactOther3,@ContactName4,@ContactPhone4,@ContactEmail4,@ContactOther4,@Contract,@ContractAmount,@DateToContract,@SuspendTotalCalc)";
                            // Parameter names must match the placeholders in the statement above.
                            // SeqNum is left out because the database assigns it, and the four
                            // audit columns are left out as well. Every editable column is written
                            // whether or not it differs from its cached field.
                            SqlHelper.AddWithValue(cmd, "@PartialBillGroup", this.PartialBillGroup);
                            SqlHelper.AddWithValue(cmd, "@RetainagePercent", this.RetainagePercent);
                            SqlHelper.AddWithValue(cmd, "@RetainageAmount", this.RetainageAmount);
                            SqlHelper.AddWithValue(cmd, "@RetainageDays", this.RetainageDays);
                            SqlHelper.AddWithValue(cmd, "@RetainageBilled", this.RetainageBilled);
                            // Strings get the same treatment as in the UPDATE branch, VarChar with
                            // the column's size after EvalSqlString, so both paths store text the
                            // same way.
                            SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, GroupHead.EvalSqlString(false, true, this.Description));
                            SqlHelper.AddWithValue(cmd, "@PrimaryInvoice", this.PrimaryInvoice);
                            SqlHelper.AddWithValue(cmd, "@BillNo", this.BillNo);
                            SqlHelper.AddWithValue(cmd, "@ContractDate", this.ContractDate);
                            SqlHelper.AddWithValue(cmd, "@FinanceCharge", this.FinanceCharge);
                            SqlHelper.AddWithValue(cmd, "@FinalBilled", this.FinalBilled);
                            SqlHelper.AddWithValue(cmd, "@ProjectNo", System.Data.SqlDbType.VarChar, PROJECTNO_SIZE, GroupHead.EvalSqlString(false, true, this.ProjectNo));
                            SqlHelper.AddWithValue(cmd, "@ContactName1", System.Data.SqlDbType.VarChar, CONTACTNAME1_SIZE, GroupHead.EvalSqlString(false, true, this.ContactName1));
                            SqlHelper.AddWithValue(cmd, "@ContactPhone1", System.Data.SqlDbType.VarChar, CONTACTPHONE1_SIZE, GroupHead.EvalSqlString(false, true, this.ContactPhone1));
                            SqlHelper.AddWithValue(cmd, "@ContactEmail1", System.Data.SqlDbType.VarChar, CONTACTEMAIL1_SIZE, GroupHead.EvalSqlString(false, true, this.ContactEmail1));
                            SqlHelper.AddWithValue(cmd, "@ContactOther1", System.Data.SqlDbType.VarChar, CONTACTOTHER1_SIZE, GroupHead.EvalSqlString(false, true, this.ContactOther1));
                            SqlHelper.AddWithValue(cmd, "@ContactName2", System.Data.SqlDbType.VarChar, CONTACTNAME2_SIZE, GroupHead.EvalSqlString(false, true, this.ContactName2));
                            SqlHelper.AddWithValue(cmd, "@ContactPhone2", System.Data.SqlDbType.VarChar, CONTACTPHONE2_SIZE, GroupHead.EvalSqlString(false, true, this.ContactPhone2));
                            SqlHelper.AddWithValue(cmd, "@ContactEmail2", System.Data.SqlDbType.VarChar, CONTACTEMAIL2_SIZE, GroupHead.EvalSqlString(false, true, this.ContactEmail2));
                            SqlHelper.AddWithValue(cmd, "@ContactOther2", System.Data.SqlDbType.VarChar, CONTACTOTHER2_SIZE, GroupHead.EvalSqlString(false, true, this.ContactOther2));
                            SqlHelper.AddWithValue(cmd, "@ContactName3", System.Data.SqlDbType.VarChar, CONTACTNAME3_SIZE, GroupHead.EvalSqlString(false, true, this.ContactName3));
                            SqlHelper.AddWithValue(cmd, "@ContactPhone3", System.Data.SqlDbType.VarChar, CONTACTPHONE3_SIZE, GroupHead.EvalSqlString(false, true, this.ContactPhone3));
                            SqlHelper.AddWithValue(cmd, "@ContactEmail3", System.Data.SqlDbType.VarChar, CONTACTEMAIL3_SIZE, GroupHead.EvalSqlString(false, true, this.ContactEmail3));
                            SqlHelper.AddWithValue(cmd, "@ContactOther3", System.Data.SqlDbType.VarChar, CONTACTOTHER3_SIZE, GroupHead.EvalSqlString(false, true, this.ContactOther3));
                            SqlHelper.AddWithValue(cmd, "@ContactName4", System.Data.SqlDbType.VarChar, CONTACTNAME4_SIZE, GroupHead.EvalSqlString(false, true, this.ContactName4));
                            SqlHelper.AddWithValue(cmd, "@ContactPhone4", System.Data.SqlDbType.VarChar, CONTACTPHONE4_SIZE, GroupHead.EvalSqlString(false, true, this.ContactPhone4));
                            SqlHelper.AddWithValue(cmd, "@ContactEmail4", System.Data.SqlDbType.VarChar, CONTACTEMAIL4_SIZE, GroupHead.EvalSqlString(false, true, this.ContactEmail4));
                            SqlHelper.AddWithValue(cmd, "@ContactOther4", System.Data.SqlDbType.VarChar, CONTACTOTHER4_SIZE, GroupHead.EvalSqlString(false, true, this.ContactOther4));
                            SqlHelper.AddWithValue(cmd, "@Contract", this.Contract);
                            SqlHelper.AddWithValue(cmd, "@ContractAmount", this.ContractAmount);
                            SqlHelper.AddWithValue(cmd, "@DateToContract", this.DateToContract);
                            SqlHelper.AddWithValue(cmd, "@SuspendTotalCalc", this.SuspendTotalCalc);

                            // This call returns the new identity in ret1.Identity, which becomes
                            // SeqNum below; until then the object still reports ExistsInDatabase
                            // as false.
                            SqlResponse ret1 = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", ret1);
                            // On success, SeqNum is set before Refresh because Refresh looks the
                            // row up by SeqNum; swapping the two steps would query key 0. If the
                            // insert failed, SeqNum stays 0 and a later Save tries the insert
                            // again.
                            if (!ret1.IsError)
                            {
                                // Successful, so get the assigned sequence number
                                this.SeqNum = ret1.Identity;
                                // Refresh cached data
                                this.Refresh();
                            }
                            // Post-save
                            PostSave(ret, skipValidation);
                        }

                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the command, validation, PreSave, the statement or PostSave
                // ends up here, where it is logged and not rethrown.
                LOG.Error(ex);
                // ret can only be null here when obtaining the command threw before either branch
                // ran, so ExistsInDatabase still reflects the state before the save and selects
                // the operation that would have run.
                if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is appended as a Save result, so the caller receives it inside the
                // returned list instead of as a thrown exception.
                ret.AddResult("Save", ex);
            }
            // ret is never null here: each branch assigns it first, and the catch creates it when
            // it is missing.
            return ret;
        }

        #endregion

        #region REFRESH

        /// <summary>
        /// Reload values and update cache.
        /// </summary>
        /// <returns>True if reloaded from database, false otherwise (e.g. deleted).</returns>
        public override bool Refresh()
        {
            // Returns false when no row has this SeqNum, in which case properties and cache are
            // left untouched, and also when the query throws. An exception raised partway through
            // Init can leave some values reloaded and others not.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; SeqNum serves as the key, so at most one row
                        // is expected. Init overwrites both property and cache, which discards any
                        // unsaved edits on this object.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers only see false.
                LOG.Error(ex);
                ret = false;
            }
            return ret;
        }

        #endregion

        #region GET

        /// <summary>
        /// Queries GroupHead given the primary key.
        /// </summary>
        /// <param name="SeqNum">Column GroupHead.SeqNum FROM GroupHead</param>
        /// <returns>GroupHead POJO if successful, null otherwise.</returns>
        public static GroupHead Get(int SeqNum)
        {
            // Returns null both when no row matches and when anything throws; because the
            // exception is only logged, a null result does not by itself say which of the two
            // happened.
            GroupHead ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The key is passed as a parameter rather than written into the text, in the
                    // same WHERE form that Refresh uses.
                    cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs Init and both AddOnInit calls, so the
                            // returned object is clean, with every property equal to its cache.
                            ret = new GroupHead(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Queries GroupHeads given a list of primary keys.
        /// </summary>
        /// <param name="SeqNum">Column GroupHead.SeqNum FROM GroupHead</param>
        /// <returns>GroupHead POJOs if successful, empty list otherwise.</returns>
        public static System.Collections.Generic.List<GroupHead> Get(System.Collections.Generic.List<int> SeqNum)
        {
            // The list starts empty, so a key with no row simply produces no entry. Rows come back
            // in whatever order the database returns them, not in the order of the input keys.
            System.Collections.Generic.List<GroupHead> ret = new System.Collections.Generic.List<GroupHead>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE ";
                    // AddSqlInClause extends the text that ends in WHERE with the condition on
                    // [SeqNum] for the given keys; @Param is its name argument, and the two false
                    // arguments are passed through unchanged.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", @"[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a clean object through the reader constructor.
                            ret.Add(new GroupHead(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any exception the partly filled list is replaced with an empty one, so
                // callers never receive some rows and not others.
                ret = new System.Collections.Generic.List<GroupHead>();
            }
            return ret;
        }

        #endregion

        #region CACHING AND RESETTING

        /// <summary>
        /// Resets values to cached or last saved version.
        /// </summary>
        public void ResetFromCached()
        {
            // SeqNum and the audit fields are restored along with the editable columns, so this
            // also undoes a Merge. Afterwards every property equals its cache, and a Save on an
            // existing row sends no UPDATE unless PreSave fills a blank ProjectNo.
            this.SeqNum = _seqNum;
            this.PartialBillGroup = _partialBillGroup;
            this.RetainagePercent = _retainagePercent;
            this.RetainageAmount = _retainageAmount;
            this.RetainageDays = _retainageDays;
            this.RetainageBilled = _retainageBilled;
            this.Description = _description;
            this.PrimaryInvoice = _primaryInvoice;
            this.BillNo = _billNo;
            this.ContractDate = _contractDate;
            this.FinanceCharge = _financeCharge;
            this.FinalBilled = _finalBilled;
            this.ProjectNo = _projectNo;
            this.ContactName1 = _contactName1;
            this.ContactPhone1 = _contactPhone1;
            this.ContactEmail1 = _contactEmail1;
            this.ContactOther1 = _contactOther1;
            this.ContactName2 = _contactName2;
            this.ContactPhone2 = _contactPhone2;
            this.ContactEmail2 = _contactEmail2;
            this.ContactOther2 = _contactOther2;
            this.ContactName3 = _contactName3;
            this.ContactPhone3 = _contactPhone3;
            this.ContactEmail3 = _contactEmail3;
            this.ContactOther3 = _contactOther3;
            this.ContactName4 = _contactName4;
            this.ContactPhone4 = _contactPhone4;
            this.ContactEmail4 = _contactEmail4;
            this.ContactOther4 = _contactOther4;
            this.Contract = _contract;
            this.ContractAmount = _contractAmount;
            this.DateToContract = _dateToContract;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
            this.SuspendTotalCalc = _suspendTotalCalc;
        }

        #endregion

        #region DELETE

        /// <summary>
        /// Delete this GroupHead in the database.
        /// </summary>
        /// <param name="skipValidation">True to bypass data validation before committing deletion to database, false otherwise.</param>
        /// <returns>List of operation responses. Check IsError to determine if operation is a total success.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike in Save, ret is created before the try, so it is never null on return and the
            // catch can append to it directly. Deletes have no PreSave step.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator val = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Validation
                    if (!skipValidation)
                    {
                        // Validation uses ModelOperation.Delete; when ret reports an error
                        // afterwards, both the statement and PostDelete are skipped.
                        val = GetDataValidator();
                        ret.Validation = val.Validate(ModelOperation.Delete);
                    }
                    // Execute operation
                    if (!ret.IsError)
                    {
                        // Delete query
                        cmd.CommandText = @"DELETE FROM [dbo].[GroupHead] WHERE [SeqNum]=@SeqNum";
                        // The row is identified by SeqNum alone, with no LastChangedDateTime
                        // check, so a row that has changed since it was loaded is still deleted.
                        // With SeqNum 0 the statement targets key 0.
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        // Unlike the update, no expected row count is passed here.
                        SqlResponse ret1 = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", ret1);
                        // PostDelete runs right after the statement, whether or not ret1 reports
                        // an error, and before the reset below, so it still sees the old SeqNum.
                        PostDelete(ret);
                        // On success, only the key and audit values are cleared, in both property
                        // and cache, and every other column keeps its value. Because SeqNum is now
                        // 0, a later Save takes the INSERT path and writes those values as a new
                        // row with a new identity.
                        if (!ret1.IsError)
                        {
                            // Reset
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
                // The exception is logged and recorded under Delete; when it is thrown before the
                // reset, the object keeps its key.
                LOG.Error(ex);
                ret.AddResult("Delete", ex);
            }
            return ret;
        }

        #endregion

        #region METHODS
        /// <summary>Friendly definition of class.</summary>
        public override string ToString()
        {
            // Returns the fixed class name rather than a key or description, so every instance
            // prints the same text.
            return @"GroupHead";
        }

        /// <summary>Override. Equality of class based on values of primary keys.</summary>
        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone. Two unsaved objects both have SeqNum 0 and therefore
            // compare equal even when their contents differ, and a saved object equals any other
            // GroupHead loaded for the same row.
            return obj != null && obj is GroupHead && ((GroupHead)obj).SeqNum == SeqNum;
        }

        /// <summary>Override. Get hash code of primary keys.</summary>
        public override int GetHashCode()
        {
            // This matches Equals, because both use only SeqNum. The hash changes when Save
            // assigns the identity or Delete resets the key to 0, so an object must not be saved
            // or deleted while it is a dictionary key or a set member.
            return SeqNum.GetHashCode();
        }

        #endregion

        /// <summary>Custom parameterized constructor.</summary>
        public GroupHead(int inOrderSeqNum, string inInv_Num, string billingGroupName = "") : this()
        {
            // Description: if parameterized is null or white space use "BILLING GROUP FOR INVOICE {0}" else the value
            if (string.IsNullOrWhiteSpace(billingGroupName))
            {
                // With a blank name the description is built from the invoice number, so inInv_Num
                // "1042" gives "BILLING GROUP FOR INVOICE 1042". The fixed prefix is 26
                // characters, which leaves 14 for the number within the DESCRIPTION_SIZE of 40. A
                // null inInv_Num concatenates as empty text and gives the prefix alone.
                this.Description = "BILLING GROUP FOR INVOICE " + inInv_Num;
            }
            else
            {
                // A name that is not blank is used as given, including any leading or trailing
                // spaces. Only the properties are set here, not the cached fields; that has no
                // effect on the first Save, which inserts every column because SeqNum is still 0.
                this.Description = billingGroupName;
            }

            // PrimaryInvoice: parameterized value
            this.PrimaryInvoice = inOrderSeqNum;

            // Call event.
            this.AddOnInit(false);
        }
        /// <summary>Pre-save event: sets a default project number on update when none is given.</summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Nothing changes when ret already reports an error. PreSave runs before validation in
            // both branches of Save.
            if (!operationResponseList.IsError)
            {
                // Within Save the two tests agree, since the Update operation is chosen exactly
                // when ExistsInDatabase is true. Either way, the default is applied only to rows
                // that already have a SeqNum, because an unsaved object's key is still 0.
                if ((operationResponseList.Operation == ModelOperation.Update) ||
                        this.ExistsInDatabase)
                {
                    // Custom: update.
                    if (String.IsNullOrWhiteSpace(ProjectNo))
                    {
                        // The generated number replaces a null, empty or whitespace-only
                        // ProjectNo; for SeqNum 57 it is "PROJECT #57". The cache still holds the
                        // old blank value, so the dirty check picks up the new text and the UPDATE
                        // writes it.
                        ProjectNo = CreateDefaultProjectNumber(this.SeqNum);
                    }
                }
            }
        }

        /// <summary>
        /// After a successful insert, a blank ProjectNo is filled in by a separate statement,
        /// because the number depends on the identity, which exists only once the row is written.
        /// For updates this method does nothing, since PreSave covers that case. It has no try
        /// block of its own, so an exception here reaches Save's catch.
        /// </summary>
        protected override void PostSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // if no error and insert then...
            if (!operationResponseList.IsError &&
                    operationResponseList.Operation == ModelOperation.Insert)
            {
                // set project number, if ProjectNo is not null or empty it has been set.
                if (String.IsNullOrWhiteSpace(ProjectNo))
                {
                    // A second command is opened while Save's command is still inside its using
                    // block. This UPDATE sets only ProjectNo and does not check
                    // LastChangedDateTime.
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = @"UPDATE [dbo].[GroupHead] SET [ProjectNo]=@ProjectNo WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        // The value is computed from SeqNum, which by now holds the identity from
                        // the insert; the ProjectNo property itself is not assigned here.
                        SqlHelper.AddWithValue(cmd, "@ProjectNo", CreateDefaultProjectNumber(this.SeqNum));

                        // The result is added under PostSave, so a failure here shows up in the
                        // same list as the successful insert.
                        SqlResponse ret1 = SqlHelper.ExecuteNonQueryWithErrorReporting(cmd);
                        operationResponseList.AddResult("PostSave", ret1);
                        // IsError is checked across the whole list. When it is clear, Refresh
                        // reads the new ProjectNo into both property and cache, so the object is
                        // clean again.
                        if (!operationResponseList.IsError)
                        {
                            // Successful, so refresh cached data
                            this.Refresh();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This creates a project number from the GroupHead sequence number.
        /// </summary>
        /// <param name="seqnum">The GroupHead sequence number which is being saved.</param>
        /// <returns>Custom implemented value.</returns>
        private string CreateDefaultProjectNumber(int seqnum)
        {
            // The result is "PROJECT #" followed by the key, so 1234 gives "PROJECT #1234". The
            // prefix is 9 characters and an int has at most 11 characters including its sign, so
            // the result never exceeds 20 characters and fits the PROJECTNO_SIZE of 30.
            return String.Format("PROJECT #{0}", seqnum);
        }

        /// <summary>Get the GroupHead validator.</summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            // A new validator is built around this object on each call; Save and Delete each
            // request one per operation.
            return new GroupHeadValidator(this);
        }

        /// <summary>
        /// Returns PrimaryInvoice, the value passed as inOrderSeqNum to the custom constructor,
        /// rather than this row's SeqNum, so the record number this class reports is the primary
        /// invoice's.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get
            {
                return PrimaryInvoice;
            }
        }

        /// <summary>
        /// The picture group is fixed and does not depend on any field.
        /// </summary>
        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                return PictureGroups.HeaderPictures;
            }
        }

        /// <summary>
        /// Always true, whether or not PrimaryInvoice has been set, so an unsaved or default object
        /// also reports valid parameters.
        /// </summary>
        public bool HasValidParams
        {
            get
            {
                return true;
            }
        }

        public string AttachmentParam1
        {
            get
            {
                // PrimaryInvoice as text, so 4821 gives "4821", and an object built by the default
                // constructor gives "0".
                return PrimaryInvoice.ToString();
            }
        }

        public string AttachmentParam2
        {
            get
            {
                // The second and third attachment parameters are always empty, so only the first
                // one carries a value.
                return "";
            }
        }

        public string AttachmentParam3
        {
            get
            {
                return "";
            }
        }
    }
}
