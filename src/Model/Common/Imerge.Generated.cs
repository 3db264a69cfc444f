/*
 * Maps one row of the dbo.Imerge table to an object and reads, inserts, updates and deletes that
 * row with SQL Server commands. Each column has a public property and a private cached field. The
 * constructors, Init and Delete set both, while callers and Merge change only the property, so
 * Save can compare the two and send only the columns that changed. Save inserts when the key
 * IMERGESEQNUM is 0, taking the table's current maximum key plus one, and otherwise updates. After
 * either succeeds, Refresh reloads the row through Init so the caches match the database again.
 * The two static Get methods build objects from BASE_QUERY rows, and Init reads those rows by
 * column position, so the query's column order and Init's ordinals must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Microsoft.SqlServer.TransactSql.ScriptDom;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Extends AbstractModel and overrides its Save, Delete, Refresh, identity and ExistsInDatabase
    /// members for this single table, with all SQL written inline against [dbo].[Imerge].
    /// </summary>
    public class Imerge : AbstractModel
    {
        /// <summary>
        /// These hold each column's value as it was last loaded, constructed, copied or refreshed.
        /// Save's update branch compares each property with its field to choose which columns to
        /// SET, and ResetFromCached copies the fields back onto the properties.
        /// </summary>
        private int _iMERGESEQNUM;
		private string _pR_CODE;
		private string _iTEM_NUM;
		private string _iTEM_NAME;
		private string _iTEM_DESC;
		private string _uPCCODE;
		private string _pHY_QTY;
		private double _sYS_AVAIL;
		private double _sYS_RESV;
		private double _sYS_QTY;
		private bool _oK;
		private bool _eXCEPTION;
		private bool _eXTRA;
		private bool _nOT_FOUND;
		private bool _rECONCILED;
		private bool _nEGS;
		private bool _sTATUS;
		private bool _pREPARED;
		private int _sYSREFNUM;
		private bool _aDJUSTABLE;
		private bool _rECONCILESTATUS;
		private int _sTORE;
		private int _sCANNEDSYSREFNUM;
		/// <summary>
		/// The audit values are read from the row by Init, but neither the insert nor the update in
		/// Save ever writes them to their columns. LastChangedDateTime is used only as a condition
		/// in the update's WHERE clause.
		/// </summary>
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		
		/// <summary>
		/// Save, Refresh, both Get methods and Delete catch their exceptions and log them here
		/// instead of rethrowing them, so callers see failure only through return values.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Imerge).FullName);

        /// <summary>
        /// Only DefaultFriendlyName reads this; the SQL in this class spells [dbo].[Imerge] inline.
        /// </summary>
        public static readonly string TABLE = "Imerge";
        
        /// <summary>
        /// These are for code that builds its own queries. Save, Delete and BASE_QUERY in this
        /// class write the column names inline, so renaming a column means changing both places.
        /// </summary>
        public static readonly string CN_IMERGESEQNUM = "IMERGESEQNUM";
		public static readonly string CN_PR_CODE = "PR_CODE";
		public static readonly string CN_ITEM_NUM = "ITEM_NUM";
		public static readonly string CN_ITEM_NAME = "ITEM_NAME";
		public static readonly string CN_ITEM_DESC = "ITEM_DESC";
		public static readonly string CN_UPCCODE = "UPCCODE";
		public static readonly string CN_PHY_QTY = "PHY_QTY";
		public static readonly string CN_SYS_AVAIL = "SYS_AVAIL";
		public static readonly string CN_SYS_RESV = "SYS_RESV";
		public static readonly string CN_SYS_QTY = "SYS_QTY";
		public static readonly string CN_OK = "OK";
		public static readonly string CN_EXCEPTION = "EXCEPTION";
		public static readonly string CN_EXTRA = "EXTRA";
		public static readonly string CN_NOT_FOUND = "NOT_FOUND";
		public static readonly string CN_RECONCILED = "RECONCILED";
		public static readonly string CN_NEGS = "NEGS";
		public static readonly string CN_STATUS = "STATUS";
		public static readonly string CN_PREPARED = "PREPARED";
		public static readonly string CN_SYSREFNUM = "SYSREFNUM";
		public static readonly string CN_ADJUSTABLE = "ADJUSTABLE";
		public static readonly string CN_RECONCILESTATUS = "RECONCILESTATUS";
		public static readonly string CN_STORE = "STORE";
		public static readonly string CN_SCANNEDSYSREFNUM = "SCANNEDSYSREFNUM";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These are the lengths given to the VarChar parameters of the matching columns in both
        /// Save branches. INSERTEDBY_SIZE and LASTCHANGEDBY_SIZE are not used here, because Save
        /// never writes those columns.
        /// </summary>
        public static readonly int PR_CODE_SIZE = 3;
		public static readonly int ITEM_NUM_SIZE = 49;
		public static readonly int ITEM_NAME_SIZE = 81;
		public static readonly int ITEM_DESC_SIZE = 81;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Starts with key 0, so ExistsInDatabase is false and the first Save inserts. Strings
        /// start empty rather than null and dates start null. Because each property and its cache
        /// are set together, a new object shows no pending changes until it is edited.
        /// </summary>
        public Imerge()
        {
            // Init default values   
            IMERGESEQNUM = _iMERGESEQNUM = 0;
            PR_CODE = _pR_CODE = "";
            ITEM_NUM = _iTEM_NUM = "";
            ITEM_NAME = _iTEM_NAME = "";
            ITEM_DESC = _iTEM_DESC = "";
            UPCCODE = _uPCCODE = "";
            PHY_QTY = _pHY_QTY = "";
            SYS_AVAIL = _sYS_AVAIL = 0;
            SYS_RESV = _sYS_RESV = 0;
            SYS_QTY = _sYS_QTY = 0;
            OK = _oK = false;
            EXCEPTION = _eXCEPTION = false;
            EXTRA = _eXTRA = false;
            NOT_FOUND = _nOT_FOUND = false;
            RECONCILED = _rECONCILED = false;
            NEGS = _nEGS = false;
            STATUS = _sTATUS = false;
            PREPARED = _pREPARED = false;
            SYSREFNUM = _sYSREFNUM = 0;
            ADJUSTABLE = _aDJUSTABLE = false;
            RECONCILESTATUS = _rECONCILESTATUS = false;
            STORE = _sTORE = 0;
            SCANNEDSYSREFNUM = _sCANNEDSYSREFNUM = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true, the copy keeps key 0, so saving it inserts a new row
        /// under a fresh key. With false, it takes the source's key and its Save updates the
        /// source's row. Because the caches receive the copied values, that update sends only edits
        /// made after copying. A null source leaves a default object and skips the AddOnInit(false)
        /// call.
        /// </summary>
        public Imerge(Imerge imerge, bool clearPrimaryKey = true) : this()
        {
            if (imerge != null)
            {
                if (!clearPrimaryKey)
                {
                    IMERGESEQNUM = _iMERGESEQNUM = imerge.IMERGESEQNUM;
                }
                PR_CODE = _pR_CODE = imerge.PR_CODE;
                ITEM_NUM = _iTEM_NUM = imerge.ITEM_NUM;
                ITEM_NAME = _iTEM_NAME = imerge.ITEM_NAME;
                ITEM_DESC = _iTEM_DESC = imerge.ITEM_DESC;
                UPCCODE = _uPCCODE = imerge.UPCCODE;
                PHY_QTY = _pHY_QTY = imerge.PHY_QTY;
                SYS_AVAIL = _sYS_AVAIL = imerge.SYS_AVAIL;
                SYS_RESV = _sYS_RESV = imerge.SYS_RESV;
                SYS_QTY = _sYS_QTY = imerge.SYS_QTY;
                OK = _oK = imerge.OK;
                EXCEPTION = _eXCEPTION = imerge.EXCEPTION;
                EXTRA = _eXTRA = imerge.EXTRA;
                NOT_FOUND = _nOT_FOUND = imerge.NOT_FOUND;
                RECONCILED = _rECONCILED = imerge.RECONCILED;
                NEGS = _nEGS = imerge.NEGS;
                STATUS = _sTATUS = imerge.STATUS;
                PREPARED = _pREPARED = imerge.PREPARED;
                SYSREFNUM = _sYSREFNUM = imerge.SYSREFNUM;
                ADJUSTABLE = _aDJUSTABLE = imerge.ADJUSTABLE;
                RECONCILESTATUS = _rECONCILESTATUS = imerge.RECONCILESTATUS;
                STORE = _sTORE = imerge.STORE;
                SCANNEDSYSREFNUM = _sCANNEDSYSREFNUM = imerge.SCANNEDSYSREFNUM;
                InsertedBy = _insertedBy = imerge.InsertedBy;
                InsertedDateTime = _insertedDateTime = imerge.InsertedDateTime;
                LastChangedBy = _lastChangedBy = imerge.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = imerge.LastChangedDateTime;
                
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Both Get methods use this constructor. The reader must already be on a row produced by
        /// BASE_QUERY, since Init reads by position.
        /// </summary>
        internal Imerge(SqlDataReader rs) : this()
        {
            Init(rs);
            
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns 0 to 26 by position, in BASE_QUERY's order, setting each property and its
        /// cache to the same value so the object has no pending changes afterwards. SqlDataReader's
        /// GetString, GetInt32, GetDouble and GetByte throw on a database NULL, so a NULL in any of
        /// those columns fails the whole load.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            IMERGESEQNUM = _iMERGESEQNUM = rs.GetInt32(0);
            PR_CODE = _pR_CODE = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ITEM_NUM = _iTEM_NUM = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ITEM_NAME = _iTEM_NAME = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            ITEM_DESC = _iTEM_DESC = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            UPCCODE = _uPCCODE = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            PHY_QTY = _pHY_QTY = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            SYS_AVAIL = _sYS_AVAIL = rs.GetDouble(7);
            SYS_RESV = _sYS_RESV = rs.GetDouble(8);
            SYS_QTY = _sYS_QTY = rs.GetDouble(9);
            // The flag columns are read with GetByte, so they must arrive as one-byte integers
            // before being converted to bool. A column of another type would make GetByte throw.
            OK = _oK = Utilities.ConvertType<bool>(rs.GetByte(10), false);
            EXCEPTION = _eXCEPTION = Utilities.ConvertType<bool>(rs.GetByte(11), false);
            EXTRA = _eXTRA = Utilities.ConvertType<bool>(rs.GetByte(12), false);
            NOT_FOUND = _nOT_FOUND = Utilities.ConvertType<bool>(rs.GetByte(13), false);
            RECONCILED = _rECONCILED = Utilities.ConvertType<bool>(rs.GetByte(14), false);
            NEGS = _nEGS = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            STATUS = _sTATUS = Utilities.ConvertType<bool>(rs.GetByte(16), false);
            PREPARED = _pREPARED = Utilities.ConvertType<bool>(rs.GetByte(17), false);
            SYSREFNUM = _sYSREFNUM = rs.GetInt32(18);
            ADJUSTABLE = _aDJUSTABLE = Utilities.ConvertType<bool>(rs.GetByte(19), false);
            RECONCILESTATUS = _rECONCILESTATUS = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            STORE = _sTORE = rs.GetInt32(21);
            SCANNEDSYSREFNUM = _sCANNEDSYSREFNUM = rs.GetInt32(22);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            // Only the two date columns go through SqlHelper, which yields a nullable DateTime.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 24);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 26);
        }

        /// <summary>
        /// Copies every column except the key onto the properties only, leaving the caches alone.
        /// Each copied value that differs from its cache is then sent by the next Save as an update
        /// to this object's own row, not the source's. The copied LastChangedDateTime becomes the
        /// value that update's WHERE clause must match. A null argument copies nothing, but
        /// AddOnInit(false) still runs.
        /// </summary>
        public void Merge(Imerge imerge)
        {
            if (imerge != null)
            {
                PR_CODE = imerge.PR_CODE;
                ITEM_NUM = imerge.ITEM_NUM;
                ITEM_NAME = imerge.ITEM_NAME;
                ITEM_DESC = imerge.ITEM_DESC;
                UPCCODE = imerge.UPCCODE;
                PHY_QTY = imerge.PHY_QTY;
                SYS_AVAIL = imerge.SYS_AVAIL;
                SYS_RESV = imerge.SYS_RESV;
                SYS_QTY = imerge.SYS_QTY;
                OK = imerge.OK;
                EXCEPTION = imerge.EXCEPTION;
                EXTRA = imerge.EXTRA;
                NOT_FOUND = imerge.NOT_FOUND;
                RECONCILED = imerge.RECONCILED;
                NEGS = imerge.NEGS;
                STATUS = imerge.STATUS;
                PREPARED = imerge.PREPARED;
                SYSREFNUM = imerge.SYSREFNUM;
                ADJUSTABLE = imerge.ADJUSTABLE;
                RECONCILESTATUS = imerge.RECONCILESTATUS;
                STORE = imerge.STORE;
                SCANNEDSYSREFNUM = imerge.SCANNEDSYSREFNUM;
                InsertedBy = imerge.InsertedBy;
                InsertedDateTime = imerge.InsertedDateTime;
                LastChangedBy = imerge.LastChangedBy;
                LastChangedDateTime = imerge.LastChangedDateTime;
            }
            
            AddOnInit(false);
        }
                
        /// <summary>
        /// The setter is internal, so outside this assembly the key changes only through the
        /// constructors, Save, Refresh, Delete or ResetFromCached.
        /// </summary>
        public int IMERGESEQNUM { get; internal set; }
		public string PR_CODE { get; set; }
		public string ITEM_NUM { get; set; }
		public string ITEM_NAME { get; set; }
		public string ITEM_DESC { get; set; }
		public string UPCCODE { get; set; }
		public string PHY_QTY { get; set; }
		public double SYS_AVAIL { get; set; }
		public double SYS_RESV { get; set; }
		public double SYS_QTY { get; set; }
		public bool OK { get; set; }
		public bool EXCEPTION { get; set; }
		public bool EXTRA { get; set; }
		public bool NOT_FOUND { get; set; }
		public bool RECONCILED { get; set; }
		public bool NEGS { get; set; }
		public bool STATUS { get; set; }
		public bool PREPARED { get; set; }
		public int SYSREFNUM { get; set; }
		public bool ADJUSTABLE { get; set; }
		public bool RECONCILESTATUS { get; set; }
		public int STORE { get; set; }
		public int SCANNEDSYSREFNUM { get; set; }
        /// <summary>
        /// These have internal setters, so outside callers can read the audit values but only set
        /// them through Merge or the constructors.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// True exactly when the key is 0, which is the same test Save uses to choose the insert
        /// branch.
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>
        /// Gives the key as text, so an unsaved object reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity { 
            get
            {
                return IMERGESEQNUM.ToString();
            } 
        }

        public override string DefaultFriendlyName { 
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Returns the operation with its validation result and, when a command ran, a "Save"
        /// entry. PreSave runs before validation in both branches. A validation error stops the
        /// branch before any SQL, and PostSave is then skipped too. Exceptions are logged and added
        /// to the operation rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operation = null;
            IDataValidator validator = null;
            bool doSave;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Update
                    if (ExistsInDatabase)
                    {
                        // An update sends only columns whose property differs from its cache, and
                        // it is guarded by LastChangedDateTime.
                        operation = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operation, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operation.Validation = validator.Validate(operation.Operation);
                        }
                        if (!operation.IsError)
                        {
                            // first decides whether a comma goes before each SET item, and doSave
                            // records whether any column changed at all.
                            bool first = true;
                            doSave = false;
                            
                            cmd.CommandText = "UPDATE [dbo].[Imerge] SET ";
                            
                            // Each changed property adds one SET item and its parameter. If only
                            // ITEM_NAME and STORE changed, the text becomes "UPDATE [dbo].[Imerge]
                            // SET [ITEM_NAME]=@ITEM_NAME,[STORE]=@STORE" before the WHERE clause
                            // is added. The string != here compares values, not references.
                            if(PR_CODE != _pR_CODE)
                            {
								cmd.CommandText += (first? "":",") + "[PR_CODE]=@PR_CODE";
								// The parameter sizes follow the column widths. UPCCODE and PHY_QTY
								// are fixed-length char columns of 48 and 10.
								SqlHelper.AddWithValue(cmd, "@PR_CODE", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, PR_CODE));
								doSave = true;
								first = false;
                            }
							if(ITEM_NUM != _iTEM_NUM)
                            {
								cmd.CommandText += (first? "":",") + "[ITEM_NUM]=@ITEM_NUM";
								SqlHelper.AddWithValue(cmd, "@ITEM_NUM", SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(false, true, ITEM_NUM));
								doSave = true;
								first = false;
                            }
							if(ITEM_NAME != _iTEM_NAME)
                            {
								cmd.CommandText += (first? "":",") + "[ITEM_NAME]=@ITEM_NAME";
								SqlHelper.AddWithValue(cmd, "@ITEM_NAME", SqlDbType.VarChar, ITEM_NAME_SIZE, EvalSqlString(false, true, ITEM_NAME));
								doSave = true;
								first = false;
                            }
							if(ITEM_DESC != _iTEM_DESC)
                            {
								cmd.CommandText += (first? "":",") + "[ITEM_DESC]=@ITEM_DESC";
								SqlHelper.AddWithValue(cmd, "@ITEM_DESC", SqlDbType.VarChar, ITEM_DESC_SIZE, EvalSqlString(false, true, ITEM_DESC));
								doSave = true;
								first = false;
                            }
							if(UPCCODE != _uPCCODE)
                            {
								cmd.CommandText += (first? "":",") + "[UPCCODE]=@UPCCODE";
								SqlHelper.AddWithValue(cmd, "@UPCCODE", SqlDbType.Char, 48, EvalSqlString(false, true, UPCCODE));
								doSave = true;
								first = false;
                            }
							if(PHY_QTY != _pHY_QTY)
                            {
								cmd.CommandText += (first? "":",") + "[PHY_QTY]=@PHY_QTY";
								SqlHelper.AddWithValue(cmd, "@PHY_QTY", SqlDbType.Char, 10, EvalSqlString(false, true, PHY_QTY));
								doSave = true;
								first = false;
                            }
							// The doubles are compared exactly, so any difference, however small,
							// counts as a change and is sent.
							if(SYS_AVAIL != _sYS_AVAIL)
                            {
								cmd.CommandText += (first? "":",") + "[SYS_AVAIL]=@SYS_AVAIL";
								SqlHelper.AddWithValue(cmd, "@SYS_AVAIL", SYS_AVAIL);
								doSave = true;
								first = false;
                            }
							if(SYS_RESV != _sYS_RESV)
                            {
								cmd.CommandText += (first? "":",") + "[SYS_RESV]=@SYS_RESV";
								SqlHelper.AddWithValue(cmd, "@SYS_RESV", SYS_RESV);
								doSave = true;
								first = false;
                            }
							if(SYS_QTY != _sYS_QTY)
                            {
								cmd.CommandText += (first? "":",") + "[SYS_QTY]=@SYS_QTY";
								SqlHelper.AddWithValue(cmd, "@SYS_QTY", SYS_QTY);
								doSave = true;
								first = false;
                            }
							if(OK != _oK)
                            {
								cmd.CommandText += (first? "":",") + "[OK]=@OK";
								SqlHelper.AddWithValue(cmd, "@OK", OK);
								doSave = true;
								first = false;
                            }
							if(EXCEPTION != _eXCEPTION)
                            {
								cmd.CommandText += (first? "":",") + "[EXCEPTION]=@EXCEPTION";
								SqlHelper.AddWithValue(cmd, "@EXCEPTION", EXCEPTION);
								doSave = true;
								first = false;
                            }
							if(EXTRA != _eXTRA)
                            {
								cmd.CommandText += (first? "":",") + "[EXTRA]=@EXTRA";
								SqlHelper.AddWithValue(cmd, "@EXTRA", EXTRA);
								doSave = true;
								first = false;
                            }
							if(NOT_FOUND != _nOT_FOUND)
                            {
								cmd.CommandText += (first? "":",") + "[NOT_FOUND]=@NOT_FOUND";
								SqlHelper.AddWithValue(cmd, "@NOT_FOUND", NOT_FOUND);
								doSave = true;
								first = false;
                            }
							if(RECONCILED != _rECONCILED)
                            {
								cmd.CommandText += (first? "":",") + "[RECONCILED]=@RECONCILED";
								SqlHelper.AddWithValue(cmd, "@RECONCILED", RECONCILED);
								doSave = true;
								first = false;
                            }
							if(NEGS != _nEGS)
                            {
								cmd.CommandText += (first? "":",") + "[NEGS]=@NEGS";
								SqlHelper.AddWithValue(cmd, "@NEGS", NEGS);
								doSave = true;
								first = false;
                            }
							if(STATUS != _sTATUS)
                            {
								cmd.CommandText += (first? "":",") + "[STATUS]=@STATUS";
								SqlHelper.AddWithValue(cmd, "@STATUS", STATUS);
								doSave = true;
								first = false;
                            }
							if(PREPARED != _pREPARED)
                            {
								cmd.CommandText += (first? "":",") + "[PREPARED]=@PREPARED";
								SqlHelper.AddWithValue(cmd, "@PREPARED", PREPARED);
								doSave = true;
								first = false;
                            }
							if(SYSREFNUM != _sYSREFNUM)
                            {
								cmd.CommandText += (first? "":",") + "[SYSREFNUM]=@SYSREFNUM";
								SqlHelper.AddWithValue(cmd, "@SYSREFNUM", SYSREFNUM);
								doSave = true;
								first = false;
                            }
							if(ADJUSTABLE != _aDJUSTABLE)
                            {
								cmd.CommandText += (first? "":",") + "[ADJUSTABLE]=@ADJUSTABLE";
								SqlHelper.AddWithValue(cmd, "@ADJUSTABLE", ADJUSTABLE);
								doSave = true;
								first = false;
                            }
							if(RECONCILESTATUS != _rECONCILESTATUS)
                            {
								cmd.CommandText += (first? "":",") + "[RECONCILESTATUS]=@RECONCILESTATUS";
								SqlHelper.AddWithValue(cmd, "@RECONCILESTATUS", RECONCILESTATUS);
								doSave = true;
								first = false;
                            }
							if(STORE != _sTORE)
                            {
								cmd.CommandText += (first? "":",") + "[STORE]=@STORE";
								SqlHelper.AddWithValue(cmd, "@STORE", STORE);
								doSave = true;
								first = false;
                            }
							if(SCANNEDSYSREFNUM != _sCANNEDSYSREFNUM)
                            {
								cmd.CommandText += (first? "":",") + "[SCANNEDSYSREFNUM]=@SCANNEDSYSREFNUM";
								SqlHelper.AddWithValue(cmd, "@SCANNEDSYSREFNUM", SCANNEDSYSREFNUM);
								doSave = true;
								first = false;
                            }
                            
                            // The row is matched by the key from the property. Because the key's
                            // cache is not compared, the key is never part of the SET list.
                            cmd.CommandText += " WHERE [IMERGESEQNUM]=@IMERGESEQNUM ";
                            SqlHelper.AddWithValue(cmd, "@IMERGESEQNUM", IMERGESEQNUM);
                            
                            // The update also requires the stored LastChangedDateTime to equal the
                            // value this object holds, or to be NULL when it holds none. If the
                            // row's value differs, the WHERE clause matches no row and nothing is
                            // written.
                            if(!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
							
                            // When no property differs from its cache, no command runs, no "Save"
                            // entry is added and Refresh is skipped, but PostSave still runs.
                            if(doSave)
                            {                                
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operation.AddResult("Save", resp);
                                if(!resp.IsError)
                                {
                                    // Refresh rewrites the caches from the stored row, so the same
                                    // edits are not sent again by a second Save.
                                    Refresh();
                                }
                            }
                            
                            PostSave(operation, skipValidation);
                        }
                    }
                    // Insert
                    else
                    {
                        // The insert follows the same PreSave, validation and PostSave order as
                        // the update, but it writes every column, not only changed ones.
                        operation = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operation, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operation.Validation = validator.Validate(operation.Operation);
                        }
                        if (!operation.IsError)
                        {             
                            // The statement lists 23 columns and leaves out the four audit
                            // columns. Their values appear on this object only after Refresh reads
                            // the new row back.
                            cmd.CommandText = "INSERT INTO [dbo].[Imerge] ([IMERGESEQNUM],[PR_CODE],[ITEM_NUM],[ITEM_NAME],[ITEM_DESC],[UPCCODE],[PHY_QTY],[SYS_AVAIL],[SYS_RESV],[SYS_QTY],[OK],[EXCEPTION],[EXTRA],[NOT_FOUND],[RECONCILED],[NEGS],[STATUS],[PREPARED],[SYSREFNUM],[ADJUSTABLE],[RECONCILESTATUS],[STORE],[SCANNEDSYSREFNUM]) VALUES (@IMERGESEQNUM,@PR_CODE,@ITEM_NUM,@ITEM_NAME,@ITEM_DESC,@UPCCODE,@PHY_QTY,@SYS_AVAIL,@SYS_RESV,@SYS_QTY,@OK,@EXCEPTION,@EXTRA,@NOT_FOUND,@RECONCILED,@NEGS,@STATUS,@PREPARED,@SYSREFNUM,@ADJUSTABLE,@RECONCILESTATUS,@STORE,@SCANNEDSYSREFNUM)";
                            // The new key is the current highest key plus one, so a highest key of
                            // 41 gives 42. It is set before the parameters are built so that
                            // @IMERGESEQNUM carries it. The key is read and inserted in one
                            // transaction, so a second insert waits and reads the next key.
                            DbLogon.BeginTransation(cmd);
                            // Only the property is set here, not the _iMERGESEQNUM cache, and from
                            // this point ExistsInDatabase is already true. The failure branch
                            // below undoes this.
                            IMERGESEQNUM = (int)GetNextIdentity();
                            
                            // The parameters are added only after the key is drawn, so
                            // @IMERGESEQNUM carries the new value rather than 0.
                            SqlHelper.AddWithValue(cmd, "@IMERGESEQNUM", IMERGESEQNUM);
							SqlHelper.AddWithValue(cmd, "@PR_CODE", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, PR_CODE));
							SqlHelper.AddWithValue(cmd, "@ITEM_NUM", SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(false, true, ITEM_NUM));
							SqlHelper.AddWithValue(cmd, "@ITEM_NAME", SqlDbType.VarChar, ITEM_NAME_SIZE, EvalSqlString(false, true, ITEM_NAME));
							SqlHelper.AddWithValue(cmd, "@ITEM_DESC", SqlDbType.VarChar, ITEM_DESC_SIZE, EvalSqlString(false, true, ITEM_DESC));
							SqlHelper.AddWithValue(cmd, "@UPCCODE", SqlDbType.Char, 48, EvalSqlString(false, true, UPCCODE));
							SqlHelper.AddWithValue(cmd, "@PHY_QTY", SqlDbType.Char, 10, EvalSqlString(false, true, PHY_QTY));
							SqlHelper.AddWithValue(cmd, "@SYS_AVAIL", SYS_AVAIL);
							SqlHelper.AddWithValue(cmd, "@SYS_RESV", SYS_RESV);
							SqlHelper.AddWithValue(cmd, "@SYS_QTY", SYS_QTY);
							SqlHelper.AddWithValue(cmd, "@OK", OK);
							SqlHelper.AddWithValue(cmd, "@EXCEPTION", EXCEPTION);
							SqlHelper.AddWithValue(cmd, "@EXTRA", EXTRA);
							SqlHelper.AddWithValue(cmd, "@NOT_FOUND", NOT_FOUND);
							SqlHelper.AddWithValue(cmd, "@RECONCILED", RECONCILED);
							SqlHelper.AddWithValue(cmd, "@NEGS", NEGS);
							SqlHelper.AddWithValue(cmd, "@STATUS", STATUS);
							SqlHelper.AddWithValue(cmd, "@PREPARED", PREPARED);
							SqlHelper.AddWithValue(cmd, "@SYSREFNUM", SYSREFNUM);
							SqlHelper.AddWithValue(cmd, "@ADJUSTABLE", ADJUSTABLE);
							SqlHelper.AddWithValue(cmd, "@RECONCILESTATUS", RECONCILESTATUS);
							SqlHelper.AddWithValue(cmd, "@STORE", STORE);
							SqlHelper.AddWithValue(cmd, "@SCANNEDSYSREFNUM", SCANNEDSYSREFNUM);        
                            
                            SqlResponse resp = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            // Commit is called after the insert whether or not the insert reported
                            // an error.
                            DbLogon.Commit(cmd);
                            operation.AddResult("Save", resp);
                            // On success, Refresh loads the new row by its key, which fills every
                            // cache along with the audit values.
                            if(!resp.IsError)
                            {
                                Refresh();
                            }                            
                            else
                            {
                                // Resetting the key to 0 makes ExistsInDatabase false again. A
                                // later Save then retries as an insert and draws a fresh key
                                // instead of issuing an update for a row that was never written.
                                IMERGESEQNUM = 0;
                            }
                            
                            PostSave(operation, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the failure came before an operation existed, one is created here, labelled
                // Update or Insert according to the key's value at the moment of the catch.
                if (operation == null) operation = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operation.AddResult("Save", ex);
            }
            return operation;
        }        

        /// <summary>
        /// Reloads this object's row by key and, through Init, overwrites both the properties and
        /// the caches, which discards any unsaved edits. It returns false and leaves every value
        /// unchanged when no row has the key, as with key 0 on a new object, or when the query
        /// throws.
        /// </summary>
        public override bool Refresh()
        {
            bool isSuccess = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    isSuccess = false;

                    cmd.CommandText = BASE_QUERY + "WHERE [IMERGESEQNUM]=@IMERGESEQNUM";


					SqlHelper.AddWithValue(cmd, "@IMERGESEQNUM", IMERGESEQNUM);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);                                                            
                            isSuccess = true;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                isSuccess =  false;
            }
            return isSuccess;

        }
        
        /// <summary>
        /// Returns null both when no row has the key and when the query fails, so the result alone
        /// does not tell the two apart. The read runs under BASE_QUERY's NOLOCK hint.
        /// </summary>
        public static Imerge Get(int IMERGESEQNUM)
        {
            Imerge obj = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [IMERGESEQNUM]=@IMERGESEQNUM";


                    SqlHelper.AddWithValue(cmd, "@IMERGESEQNUM", IMERGESEQNUM);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            obj = new Imerge(rs);                                                    
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                obj = null;
            }
            return obj;
        }


		/// <summary>
		/// Rows come back in whatever order the server returns them, since the query has no ORDER
		/// BY. A key with no matching row is simply absent from the list.
		/// </summary>
		public static List<Imerge> Get(List<int> IMERGESEQNUM)
		{
			List<Imerge> objList = new List<Imerge>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
			        cmd.CommandText = BASE_QUERY + "WHERE ";

			        // AddSqlInClause appends the condition on [IMERGESEQNUM] for the given keys
			        // after the "WHERE " already in the text, and adds the parameters it uses.
			        SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[IMERGESEQNUM]", IMERGESEQNUM, false, false);

    	            using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							objList.Add(new Imerge(rs));
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				// Any rows read before the failure are dropped, so the caller gets the same empty
				// list as when nothing matches.
				objList = new List<Imerge>();
			}
			return objList;
		}
        
        /// <summary>
        /// Undoes edits made since the last construction, load or Refresh by copying each cache
        /// back onto its property, merged values included. Afterwards Save finds no differences and
        /// runs no update.
        /// </summary>
        public void ResetFromCached()
        {
			IMERGESEQNUM = _iMERGESEQNUM;
			PR_CODE = _pR_CODE;
			ITEM_NUM = _iTEM_NUM;
			ITEM_NAME = _iTEM_NAME;
			ITEM_DESC = _iTEM_DESC;
			UPCCODE = _uPCCODE;
			PHY_QTY = _pHY_QTY;
			SYS_AVAIL = _sYS_AVAIL;
			SYS_RESV = _sYS_RESV;
			SYS_QTY = _sYS_QTY;
			OK = _oK;
			EXCEPTION = _eXCEPTION;
			EXTRA = _eXTRA;
			NOT_FOUND = _nOT_FOUND;
			RECONCILED = _rECONCILED;
			NEGS = _nEGS;
			STATUS = _sTATUS;
			PREPARED = _pREPARED;
			SYSREFNUM = _sYSREFNUM;
			ADJUSTABLE = _aDJUSTABLE;
			RECONCILESTATUS = _rECONCILESTATUS;
			STORE = _sTORE;
			SCANNEDSYSREFNUM = _sCANNEDSYSREFNUM;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        
        /// <summary>
        /// Unlike Save, Delete does not call PreSave. It validates unless skipped, deletes by key
        /// alone without checking LastChangedDateTime, and calls PostDelete whether or not the
        /// delete reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operation = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {                                        
                    
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operation.Validation = validator.Validate(operation.Operation);
                    }
                    if (!operation.IsError)
                    { 
                        cmd.CommandText = "DELETE FROM [dbo].[Imerge] WHERE [IMERGESEQNUM]=@IMERGESEQNUM";
                        SqlHelper.AddWithValue(cmd, "@IMERGESEQNUM", IMERGESEQNUM);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operation.AddResult("Delete", resp);
                        
                        PostDelete(operation);

                        if (!resp.IsError)
                        {
                        	// After a successful delete, the key and audit values are cleared in
                        	// both property and cache, so ExistsInDatabase becomes false. The
                        	// other columns keep their values, so a later Save would insert them
                        	// as a new row under a new key.
                        	IMERGESEQNUM = _iMERGESEQNUM = 0;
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
                operation.AddResult("Delete", ex);
            }
            return operation;
        }

        /// <summary>
        /// Returns the table name only. DefaultFriendlyIdentity is what carries the key.
        /// </summary>
        public override string ToString()
        {
            return "Imerge";
        }
        
        /// <summary>
        /// Identity is the key alone. Two objects loaded from the same row are equal whatever their
        /// other values, and every unsaved object, with key 0, equals every other one.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Imerge && ((Imerge)obj).IMERGESEQNUM == IMERGESEQNUM;
        }
        
        /// <summary>
        /// This matches Equals, so objects with the same key share a hash code; all unsaved objects
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return IMERGESEQNUM.GetHashCode();
        }
        
        /// <summary>
        /// A key of 0 stands for "no row". IsInsert, Save's choice of branch and Delete's cleanup
        /// all depend on this test.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return IMERGESEQNUM != 0;
            }
        }

        /// <summary>
        /// Returns one more than the largest key in the table: with keys 5, 9 and 17 it returns 18.
        /// Gaps below the maximum are not reused. After deleting 17, the maximum is 9, so the next
        /// key is 10, and 17 is handed out again later.
        /// </summary>
        protected override Object GetNextIdentity()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
			    // The locks are held to the end of Save's transaction, so no other insert reads
			    // the same maximum.
			    cmd.CommandText = "SELECT MAX([IMERGESEQNUM])+1 FROM [dbo].[Imerge] WITH(UPDLOCK, HOLDLOCK)";
			    return SqlHelper.ExecuteScalar<int>(cmd, 1);
			} 
        }
        
        /// <summary>
        /// Init reads this query's columns by position, so adding or reordering a column here means
        /// changing Init's ordinals too. The trailing space lets callers append "WHERE ..."
        /// directly. WITH(NOLOCK) reads without taking shared locks, so it does not wait on writers
        /// and can return rows from uncommitted transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Imerge].[IMERGESEQNUM],[Imerge].[PR_CODE],[Imerge].[ITEM_NUM],[Imerge].[ITEM_NAME],[Imerge].[ITEM_DESC],[Imerge].[UPCCODE],[Imerge].[PHY_QTY],[Imerge].[SYS_AVAIL],[Imerge].[SYS_RESV],[Imerge].[SYS_QTY],[Imerge].[OK],[Imerge].[EXCEPTION],[Imerge].[EXTRA],[Imerge].[NOT_FOUND],[Imerge].[RECONCILED],[Imerge].[NEGS],[Imerge].[STATUS],[Imerge].[PREPARED],[Imerge].[SYSREFNUM],[Imerge].[ADJUSTABLE],[Imerge].[RECONCILESTATUS],[Imerge].[STORE],[Imerge].[SCANNEDSYSREFNUM],[Imerge].[InsertedBy],[Imerge].[InsertedDateTime],[Imerge].[LastChangedBy],[Imerge].[LastChangedDateTime] FROM [dbo].[Imerge] WITH(NOLOCK) ";
    }
}
