/*
 * Maps one row of the Cut_Machine table to an object that loads itself, tracks its own edits and
 * writes them back. Every column is held twice: a private underscore field caches the value last
 * loaded or saved, and a public property holds the current value. Reads go through BASE_QUERY and
 * Init, which fill both copies. Save compares each property with its cached field and builds an
 * UPDATE of only the changed columns, or INSERTs every column except SEQNUM and the audit columns
 * when SEQNUM is 0, then calls Refresh so the cache matches the stored row again. ResetFromCached
 * rolls the properties back to the cache, and Delete clears the key and audit values so the object
 * reads as unsaved.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    #region SQL Table/Columns/etc... Definition
    /*
        CREATE TABLE [dbo].[Cut_Machine](
            [SEQNUM] [int] IDENTITY(1,1) NOT NULL,
            [COMPANYID] [char](1) NULL,
            [STORE] [int] NULL,
            [INV_NUM] [varchar](8) NULL,
            [WOLINE_NUM] [smallint] NULL,
            [ITEMCODE] [varchar](40) NULL,
            [STYLE] [varchar](80) NULL,
            [COLOR] [varchar](80) NULL,
            [ROLL_NUM] [varchar](12) NULL,
            [CUTDYELOT] [varchar](48) NULL,
            [CUTUOM] [char](1) NULL,
            [CUTLENGTH] [varchar](10) NULL,
            [ACTUALLENGTHCUT] [varchar](10) NULL,
            [ROLLWIDTH] [varchar](10) NULL,
            [ROLLASSIGNEDTOCUT] [varchar](12) NULL,
            [ROLLASSIGNEDACCUT] [varchar](12) NULL,
            [CUSTOMERID] [varchar](10) NULL,
            [CUSTOMERNAME] [varchar](30) NULL,
            [CUSTOMERADDRESS] [varchar](128) NULL,
            [CUTSTATUS] [bit] NULL,
            [EXPORT] [varchar](5) NULL,
            [CANCEL] [varchar](5) NULL,
            [MANUAL] [varchar](5) NULL,
            [CUTDATE] [datetime] NULL,
            [DELETEMSG] [varchar](128) NULL,
            [LOCATION] [varchar](12) NULL,
            [MANF] [varchar](80) NULL,
            [CURRENTROLLBALANCE] [float] NULL,
            [POSTED] [bit] NULL,
            [MATERIALTYPE] [char](2) NULL,
            [STORE_INV] [int] NULL,
            [InsertedBy] [varchar](100) NOT NULL,
            [InsertedDateTime] [datetime] NOT NULL,
            [LastChangedBy] [varchar](100) NOT NULL,
            [LastChangedDateTime] [datetime] NOT NULL,
         CONSTRAINT [PK_dbo.Cut_Machine] PRIMARY KEY CLUSTERED 
        (
            [SEQNUM] ASC
        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
        ) ON [PRIMARY]
    */
    #endregion
    public class Cut_Machine : AbstractModel
    {
        #region Member Variables

        /// <summary>
        /// Cached copies of the column values as last set by a constructor, Init or Delete. Save
        /// compares each property against its field here to decide which columns go into the
        /// UPDATE, and ResetFromCached copies them back into the properties. Merge and ordinary
        /// property setters never touch these fields, which is what makes a changed property count
        /// as a pending edit until the next load or save.
        /// </summary>
        private int _sEQNUM;
        private string _cOMPANYID;
        private int? _sTORE;
        private string _iNV_NUM;
        private short _wOLINE_NUM;
        private string _iTEMCODE;
        private string _sTYLE;
        private string _cOLOR;
        private string _rOLL_NUM;
        private string _cUTDYELOT;
        private string _cUTUOM;
        private string _cUTLENGTH;
        private string _aCTUALLENGTHCUT;
        private string _rOLLWIDTH;
        private string _rOLLASSIGNEDTOCUT;
        private string _rOLLASSIGNEDACCUT;
        private string _cUSTOMERID;
        private string _cUSTOMERNAME;
        private string _cUSTOMERADDRESS;
        private bool _cUTSTATUS;
        private string _eXPORT;
        private string _cANCEL;
        private string _mANUAL;
        private Types.Date _cUTDATE;
        private string _dELETEMSG;
        private string _lOCATION;
        private string _mANF;
        /// <summary>
        /// The float column is held as a double, and Save compares it exactly, so any difference in
        /// the stored bits counts as a change; for example 0.1 + 0.2 is not equal to 0.3 as a
        /// double.
        /// </summary>
        private double _cURRENTROLLBALANCE;
        private bool _pOSTED;
        private string _mATERIALTYPE;
        private int _sTORE_INV;
        private string _insertedBy;
        /// <summary>
        /// The audit dates are nullable, so an object that was never loaded carries null rather
        /// than a default DateTime.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts an unsaved record. SEQNUM 0 makes ExistsInDatabase false, strings are empty, and
        /// the nullable STORE, CUTDATE and audit dates are null. Each default is written to both
        /// the cached field and the property, so a fresh object shows no differences until one of
        /// its properties is changed.
        /// </summary>
        public Cut_Machine() : base()
        {
            _sEQNUM = 0;
            SEQNUM = 0;
            _cOMPANYID = "";
            COMPANYID = "";
            _sTORE = null;
            STORE = null;
            _iNV_NUM = "";
            INV_NUM = "";
            _wOLINE_NUM = 0;
            WOLINE_NUM = 0;
            _iTEMCODE = "";
            ITEMCODE = "";
            _sTYLE = "";
            STYLE = "";
            _cOLOR = "";
            COLOR = "";
            _rOLL_NUM = "";
            ROLL_NUM = "";
            _cUTDYELOT = "";
            CUTDYELOT = "";
            _cUTUOM = "";
            CUTUOM = "";
            _cUTLENGTH = "";
            CUTLENGTH = "";
            _aCTUALLENGTHCUT = "";
            ACTUALLENGTHCUT = "";
            _rOLLWIDTH = "";
            ROLLWIDTH = "";
            _rOLLASSIGNEDTOCUT = "";
            ROLLASSIGNEDTOCUT = "";
            _rOLLASSIGNEDACCUT = "";
            ROLLASSIGNEDACCUT = "";
            _cUSTOMERID = "";
            CUSTOMERID = "";
            _cUSTOMERNAME = "";
            CUSTOMERNAME = "";
            _cUSTOMERADDRESS = "";
            CUSTOMERADDRESS = "";
            _cUTSTATUS = false;
            CUTSTATUS = false;
            _eXPORT = "";
            EXPORT = "";
            _cANCEL = "";
            CANCEL = "";
            _mANUAL = "";
            MANUAL = "";
            _cUTDATE = null;
            CUTDATE = null;
            _dELETEMSG = "";
            DELETEMSG = "";
            _lOCATION = "";
            LOCATION = "";
            _mANF = "";
            MANF = "";
            _cURRENTROLLBALANCE = 0.0;
            CURRENTROLLBALANCE = 0.0;
            _pOSTED = false;
            POSTED = false;
            _mATERIALTYPE = "";
            MATERIALTYPE = "";
            _sTORE_INV = 0;
            STORE_INV = 0;
            _insertedBy = "";
            InsertedBy = "";
            _insertedDateTime = null;
            InsertedDateTime = null;
            _lastChangedBy = "";
            LastChangedBy = "";
            _lastChangedDateTime = null;
            LastChangedDateTime = null;
            // The base hook runs last, after every field and property holds its default. True
            // marks this fresh-object path; the copy, reader and Merge paths pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another record into a new instance. With clearPrimaryKey left at true, SEQNUM
        /// stays 0, so the copy counts as unsaved and its first Save inserts a new row with a new
        /// identity. With false the copy keeps the source key and Save updates the same row. For
        /// example, copying SEQNUM 42 with false gives a copy with SEQNUM 42 and ExistsInDatabase
        /// true.
        /// </summary>
        public Cut_Machine(Cut_Machine cut_machine, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from the chained parameterless constructor in
            // place, and AddOnInit is not called a second time.
            if (cut_machine != null)
            {
                if (!clearPrimaryKey)
                {
                    SEQNUM = _sEQNUM = cut_machine.SEQNUM;
                }
                // Each source property goes into both the property and the cached field. The cache
                // therefore mirrors the source's current values, not the source's own cache. Edits
                // the source had not saved look unchanged in the copy, and an update through the
                // copy sends only the changes made after copying.
                COMPANYID = _cOMPANYID = cut_machine.COMPANYID;
                STORE = _sTORE = cut_machine.STORE;
                INV_NUM = _iNV_NUM = cut_machine.INV_NUM;
                WOLINE_NUM = _wOLINE_NUM = cut_machine.WOLINE_NUM;
                ITEMCODE = _iTEMCODE = cut_machine.ITEMCODE;
                STYLE = _sTYLE = cut_machine.STYLE;
                COLOR = _cOLOR = cut_machine.COLOR;
                ROLL_NUM = _rOLL_NUM = cut_machine.ROLL_NUM;
                CUTDYELOT = _cUTDYELOT = cut_machine.CUTDYELOT;
                CUTUOM = _cUTUOM = cut_machine.CUTUOM;
                CUTLENGTH = _cUTLENGTH = cut_machine.CUTLENGTH;
                ACTUALLENGTHCUT = _aCTUALLENGTHCUT = cut_machine.ACTUALLENGTHCUT;
                ROLLWIDTH = _rOLLWIDTH = cut_machine.ROLLWIDTH;
                ROLLASSIGNEDTOCUT = _rOLLASSIGNEDTOCUT = cut_machine.ROLLASSIGNEDTOCUT;
                ROLLASSIGNEDACCUT = _rOLLASSIGNEDACCUT = cut_machine.ROLLASSIGNEDACCUT;
                CUSTOMERID = _cUSTOMERID = cut_machine.CUSTOMERID;
                CUSTOMERNAME = _cUSTOMERNAME = cut_machine.CUSTOMERNAME;
                CUSTOMERADDRESS = _cUSTOMERADDRESS = cut_machine.CUSTOMERADDRESS;
                CUTSTATUS = _cUTSTATUS = cut_machine.CUTSTATUS;
                EXPORT = _eXPORT = cut_machine.EXPORT;
                CANCEL = _cANCEL = cut_machine.CANCEL;
                MANUAL = _mANUAL = cut_machine.MANUAL;
                CUTDATE = _cUTDATE = cut_machine.CUTDATE;
                DELETEMSG = _dELETEMSG = cut_machine.DELETEMSG;
                LOCATION = _lOCATION = cut_machine.LOCATION;
                MANF = _mANF = cut_machine.MANF;
                CURRENTROLLBALANCE = _cURRENTROLLBALANCE = cut_machine.CURRENTROLLBALANCE;
                POSTED = _pOSTED = cut_machine.POSTED;
                MATERIALTYPE = _mATERIALTYPE = cut_machine.MATERIALTYPE;
                STORE_INV = _sTORE_INV = cut_machine.STORE_INV;
                // The audit values are copied too. This includes LastChangedDateTime, which the
                // UPDATE's WHERE clause compares against the stored row.
                InsertedBy = _insertedBy = cut_machine.InsertedBy;
                InsertedDateTime = _insertedDateTime = cut_machine.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cut_machine.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cut_machine.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the current row of an open reader, and both Get overloads use
        /// it. The reader must already be positioned on a row by Read, and its columns must follow
        /// BASE_QUERY's order.
        /// </summary>
        internal Cut_Machine(SqlDataReader rs) : this()
        {
            // Init overwrites the defaults set by this() with the row's values, in both the
            // property and the cache copy, so the loaded object starts with no pending changes.
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Reads the row by ordinal position, 0 through 34, so the column order in BASE_QUERY is
        /// part of the contract: adding or reordering a column there shifts every later ordinal
        /// here. Each value goes into both the property and its cache field. Columns read with
        /// GetString, GetInt16, GetInt32, GetBoolean or GetDouble must not be NULL, since
        /// SqlDataReader throws for NULL with those getters. Get and Refresh catch and log such
        /// exceptions.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SEQNUM = _sEQNUM = rs.GetInt32(0);
            COMPANYID = _cOMPANYID = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            // STORE, InsertedDateTime and LastChangedDateTime are read through SqlHelper rather
            // than a typed getter, matching their nullable property types.
            STORE = _sTORE = SqlHelper.GetNullableInt(rs, 2);
            INV_NUM = _iNV_NUM = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            // WOLINE_NUM is a smallint column, so it is read with GetInt16 to match the short
            // property and field.
            WOLINE_NUM = _wOLINE_NUM = rs.GetInt16(4);
            ITEMCODE = _iTEMCODE = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            STYLE = _sTYLE = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            COLOR = _cOLOR = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            ROLL_NUM = _rOLL_NUM = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            CUTDYELOT = _cUTDYELOT = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            CUTUOM = _cUTUOM = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            CUTLENGTH = _cUTLENGTH = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            ACTUALLENGTHCUT = _aCTUALLENGTHCUT = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            ROLLWIDTH = _rOLLWIDTH = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            ROLLASSIGNEDTOCUT = _rOLLASSIGNEDTOCUT = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            ROLLASSIGNEDACCUT = _rOLLASSIGNEDACCUT = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            CUSTOMERID = _cUSTOMERID = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            CUSTOMERNAME = _cUSTOMERNAME = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            CUSTOMERADDRESS = _cUSTOMERADDRESS = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            // CUTSTATUS and POSTED are bit columns and are read as bool.
            CUTSTATUS = _cUTSTATUS = rs.GetBoolean(19);
            EXPORT = _eXPORT = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            CANCEL = _cANCEL = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            MANUAL = _mANUAL = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            CUTDATE = _cUTDATE = Types.Date.DateFromString(rs.GetString(23));
            DELETEMSG = _dELETEMSG = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            LOCATION = _lOCATION = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            MANF = _mANF = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            CURRENTROLLBALANCE = _cURRENTROLLBALANCE = rs.GetDouble(27);
            POSTED = _pOSTED = rs.GetBoolean(28);
            MATERIALTYPE = _mATERIALTYPE = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            STORE_INV = _sTORE_INV = rs.GetInt32(30);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 32);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 34);
        }

        /// <summary>
        /// Merge data from passed object with current object
        /// </summary>
        public void Merge(Cut_Machine cut_machine)
        {
            // Copies every property except SEQNUM from the other object. Only properties are
            // written, never the cached fields, so the merged values become pending changes. On
            // the next Save, each merged value that differs from this object's cache is included
            // in the UPDATE, and the row key stays this object's own.
            if (cut_machine != null)
            {
                COMPANYID = cut_machine.COMPANYID;
                STORE = cut_machine.STORE;
                INV_NUM = cut_machine.INV_NUM;
                WOLINE_NUM = cut_machine.WOLINE_NUM;
                ITEMCODE = cut_machine.ITEMCODE;
                STYLE = cut_machine.STYLE;
                COLOR = cut_machine.COLOR;
                ROLL_NUM = cut_machine.ROLL_NUM;
                CUTDYELOT = cut_machine.CUTDYELOT;
                CUTUOM = cut_machine.CUTUOM;
                CUTLENGTH = cut_machine.CUTLENGTH;
                ACTUALLENGTHCUT = cut_machine.ACTUALLENGTHCUT;
                ROLLWIDTH = cut_machine.ROLLWIDTH;
                ROLLASSIGNEDTOCUT = cut_machine.ROLLASSIGNEDTOCUT;
                ROLLASSIGNEDACCUT = cut_machine.ROLLASSIGNEDACCUT;
                CUSTOMERID = cut_machine.CUSTOMERID;
                CUSTOMERNAME = cut_machine.CUSTOMERNAME;
                CUSTOMERADDRESS = cut_machine.CUSTOMERADDRESS;
                CUTSTATUS = cut_machine.CUTSTATUS;
                EXPORT = cut_machine.EXPORT;
                CANCEL = cut_machine.CANCEL;
                MANUAL = cut_machine.MANUAL;
                CUTDATE = cut_machine.CUTDATE;
                DELETEMSG = cut_machine.DELETEMSG;
                LOCATION = cut_machine.LOCATION;
                MANF = cut_machine.MANF;
                CURRENTROLLBALANCE = cut_machine.CURRENTROLLBALANCE;
                POSTED = cut_machine.POSTED;
                MATERIALTYPE = cut_machine.MATERIALTYPE;
                STORE_INV = cut_machine.STORE_INV;
                // The audit properties are merged as well. LastChangedDateTime drives the
                // concurrency test in Save's WHERE clause, so merging it from another object
                // changes which stored version the update will match.
                InsertedBy = cut_machine.InsertedBy;
                InsertedDateTime = cut_machine.InsertedDateTime;
                LastChangedBy = cut_machine.LastChangedBy;
                LastChangedDateTime = cut_machine.LastChangedDateTime;
            }
            // Runs whether or not the argument was null, after any copying has finished.
            AddOnInit(false);
        }

        #endregion

        #region SQL Table Name / Column Names

        /// <summary>
        /// Table and column names as spelled in the database. These public constants let other code
        /// build queries against Cut_Machine, while this class's own SQL writes the names inline.
        /// </summary>
        public static readonly string TABLE = "Cut_Machine";
        public static readonly string CN_SEQNUM = "SEQNUM";
        public static readonly string CN_COMPANYID = "COMPANYID";
        public static readonly string CN_STORE = "STORE";
        public static readonly string CN_INV_NUM = "INV_NUM";
        public static readonly string CN_WOLINE_NUM = "WOLINE_NUM";
        public static readonly string CN_ITEMCODE = "ITEMCODE";
        public static readonly string CN_STYLE = "STYLE";
        public static readonly string CN_COLOR = "COLOR";
        public static readonly string CN_ROLL_NUM = "ROLL_NUM";
        public static readonly string CN_CUTDYELOT = "CUTDYELOT";
        public static readonly string CN_CUTUOM = "CUTUOM";
        public static readonly string CN_CUTLENGTH = "CUTLENGTH";
        public static readonly string CN_ACTUALLENGTHCUT = "ACTUALLENGTHCUT";
        public static readonly string CN_ROLLWIDTH = "ROLLWIDTH";
        public static readonly string CN_ROLLASSIGNEDTOCUT = "ROLLASSIGNEDTOCUT";
        public static readonly string CN_ROLLASSIGNEDACCUT = "ROLLASSIGNEDACCUT";
        public static readonly string CN_CUSTOMERID = "CUSTOMERID";
        public static readonly string CN_CUSTOMERNAME = "CUSTOMERNAME";
        public static readonly string CN_CUSTOMERADDRESS = "CUSTOMERADDRESS";
        public static readonly string CN_CUTSTATUS = "CUTSTATUS";
        public static readonly string CN_EXPORT = "EXPORT";
        public static readonly string CN_CANCEL = "CANCEL";
        public static readonly string CN_MANUAL = "MANUAL";
        public static readonly string CN_CUTDATE = "CUTDATE";
        public static readonly string CN_DELETEMSG = "DELETEMSG";
        public static readonly string CN_LOCATION = "LOCATION";
        public static readonly string CN_MANF = "MANF";
        public static readonly string CN_CURRENTROLLBALANCE = "CURRENTROLLBALANCE";
        public static readonly string CN_POSTED = "POSTED";
        public static readonly string CN_MATERIALTYPE = "MATERIALTYPE";
        public static readonly string CN_STORE_INV = "STORE_INV";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        #endregion

        #region Field Property Sizes

        /// <summary>
        /// These sizes match the varchar and char widths in the table definition above.
        /// </summary>
        public static readonly int INV_NUM_SIZE = 8;
        /// <summary>
        /// Save passes each of these as the declared parameter length for its varchar column. The
        /// char columns COMPANYID, CUTUOM and MATERIALTYPE use the literal lengths 1, 1 and 2
        /// instead of a constant.
        /// </summary>
        public static readonly int ITEMCODE_SIZE = 40;
        public static readonly int STYLE_SIZE = 80;
        public static readonly int COLOR_SIZE = 80;
        public static readonly int ROLL_NUM_SIZE = 12;
        public static readonly int CUTDYELOT_SIZE = 48;
        public static readonly int CUTLENGTH_SIZE = 10;
        public static readonly int ACTUALLENGTHCUT_SIZE = 10;
        public static readonly int ROLLWIDTH_SIZE = 10;
        public static readonly int ROLLASSIGNEDTOCUT_SIZE = 12;
        public static readonly int ROLLASSIGNEDACCUT_SIZE = 12;
        public static readonly int CUSTOMERID_SIZE = 10;
        public static readonly int CUSTOMERNAME_SIZE = 30;
        public static readonly int CUSTOMERADDRESS_SIZE = 128;
        public static readonly int EXPORT_SIZE = 5;
        public static readonly int CANCEL_SIZE = 5;
        public static readonly int MANUAL_SIZE = 5;
        public static readonly int CUTDATE_SIZE = 8;
        public static readonly int DELETEMSG_SIZE = 128;
        public static readonly int LOCATION_SIZE = 12;
        public static readonly int MANF_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Logging Definition

        /// <summary>
        /// One NLog logger for the class, named by the full type name. Save, Refresh, Get and
        /// Delete log caught exceptions here before turning them into a return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Cut_Machine).FullName);

        #endregion

        #region Properties Definitions

        /// <summary>
        /// SEQNUM is the identity key, and its setter is internal, so only this assembly assigns
        /// it: Init, the insert's returned identity, the copy constructor, ResetFromCached and
        /// Delete all do. Zero means unsaved, which is exactly what ExistsInDatabase tests.
        /// </summary>
        public int SEQNUM { get; internal set; }
        /// <summary>
        /// The writable properties are plain auto-properties with no checks. Length limits come
        /// into play only when Save builds its parameters, and a changed value stays pending until
        /// Save or ResetFromCached.
        /// </summary>
        public string COMPANYID { get; set; }
        public int? STORE { get; set; }
        public string INV_NUM { get; set; }
        public short WOLINE_NUM { get; set; }
        public string ITEMCODE { get; set; }
        public string STYLE { get; set; }
        public string COLOR { get; set; }
        public string ROLL_NUM { get; set; }
        public string CUTDYELOT { get; set; }
        public string CUTUOM { get; set; }
        public string CUTLENGTH { get; set; }
        public string ACTUALLENGTHCUT { get; set; }
        public string ROLLWIDTH { get; set; }
        public string ROLLASSIGNEDTOCUT { get; set; }
        public string ROLLASSIGNEDACCUT { get; set; }
        public string CUSTOMERID { get; set; }
        public string CUSTOMERNAME { get; set; }
        public string CUSTOMERADDRESS { get; set; }
        public bool CUTSTATUS { get; set; }
        public string EXPORT { get; set; }
        public string CANCEL { get; set; }
        public string MANUAL { get; set; }
        public Types.Date CUTDATE { get; set; }
        public string DELETEMSG { get; set; }
        public string LOCATION { get; set; }
        public string MANF { get; set; }
        public double CURRENTROLLBALANCE { get; set; }
        public bool POSTED { get; set; }
        public string MATERIALTYPE { get; set; }
        public int STORE_INV { get; set; }

        #region Record Status Info

        /// <summary>
        /// The audit columns have internal setters and are never sent by Save's INSERT or UPDATE.
        /// After a save, their values come from the stored row when Refresh reads it back.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #endregion

        #region Information Methods

        /// <summary>
        /// If false, this record has not been saved to database yet
        /// </summary>
        public override bool ExistsInDatabase { get { return (SEQNUM != 0); } }

        /// <summary>
        /// Returns true if implementing class is in 'New' state
        /// </summary>
        public override bool IsInsert { get { return (!ExistsInDatabase); } }

        /// <summary>
        /// Default string identifier for record.  Like a primary key but not a unique number, typically like an RM names that
        ///   is visible and friendly to user
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Uses the key as the display identity: an unsaved record shows "0", and record 42
                // shows "42".
                return SEQNUM.ToString();
            }
        }

        /// <summary>
        /// Default string name of table/class/etc...
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }

        #endregion

        #region Save

        /// <summary>
        /// Saves any changes to database and returns OperationResponseList containing validation/error information for entire operation
        /// </summary>
        /// <param name="skipValidation">= False is recommended, but if True then bypass most all business rule validaiton and error checking</param>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Left null until a branch decides the operation, so the catch block can tell whether
            // the exception struck before the Insert or Update list existed.
            OperationResponseList errorList = null;
            IDataValidator validator = null;
            try
            {
                // Chooses UPDATE or INSERT from ExistsInDatabase, that is, from whether SEQNUM is
                // nonzero. Both paths run PreSave, then validation unless it is skipped, then the
                // SQL and PostSave, and those last two only when errorList reports no error. The
                // command is disposed when the using block ends, including after an exception.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        #region Update
                        // The list is built before PreSave so that PreSave, the validator and the
                        // SQL result all report into the same object returned to the caller.
                        errorList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(errorList, skipValidation);
                        if (!skipValidation)
                        {
                            // Validation uses the validator from GetDataValidator for the Update
                            // operation. Passing skipValidation true skips this call and leaves
                            // only PreSave before the SQL.
                            validator = GetDataValidator();
                            errorList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!errorList.IsError)
                        {
                            // first controls the comma between SET assignments, and needToUpdate
                            // records whether any column changed. Each block below compares a
                            // property with its cached field and, when they differ, appends one
                            // assignment and adds its parameter. For example, with only COLOR and
                            // LOCATION edited, the text becomes UPDATE [dbo].[Cut_Machine] SET
                            // [COLOR]=@COLOR,[LOCATION]=@LOCATION, followed by the WHERE clause.
                            bool first = true;
                            bool needToUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[Cut_Machine] SET ";
                            // Strings are compared by value here, so setting a property back to
                            // its loaded text by hand also drops it from the update.
                            if (COMPANYID != _cOMPANYID)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[COMPANYID]=@COMPANYID";
                                // Char and varchar values go through EvalSqlString with fixed
                                // flags and a declared type and length. Numeric, bit, date and
                                // nullable values use the SqlHelper overload that takes only the
                                // name and value.
                                SqlHelper.AddWithValue(cmd, "@COMPANYID", System.Data.SqlDbType.Char, 1, Cut_Machine.EvalSqlString(false, true, COMPANYID));
                                needToUpdate = true;
                                first = false;
                            }
                            // STORE is nullable, so the lifted comparison treats null against null
                            // as unchanged and null against any number as changed.
                            if (STORE != _sTORE)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[STORE]=@STORE";
                                SqlHelper.AddWithValue(cmd, "@STORE", STORE);
                                needToUpdate = true;
                                first = false;
                            }
                            if (INV_NUM != _iNV_NUM)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[INV_NUM]=@INV_NUM";
                                SqlHelper.AddWithValue(cmd, "@INV_NUM", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, Cut_Machine.EvalSqlString(false, true, INV_NUM));
                                needToUpdate = true;
                                first = false;
                            }
                            if (WOLINE_NUM != _wOLINE_NUM)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[WOLINE_NUM]=@WOLINE_NUM";
                                SqlHelper.AddWithValue(cmd, "@WOLINE_NUM", WOLINE_NUM);
                                needToUpdate = true;
                                first = false;
                            }
                            if (ITEMCODE != _iTEMCODE)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ITEMCODE]=@ITEMCODE";
                                SqlHelper.AddWithValue(cmd, "@ITEMCODE", System.Data.SqlDbType.VarChar, ITEMCODE_SIZE, Cut_Machine.EvalSqlString(false, true, ITEMCODE));
                                needToUpdate = true;
                                first = false;
                            }
                            if (STYLE != _sTYLE)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[STYLE]=@STYLE";
                                SqlHelper.AddWithValue(cmd, "@STYLE", System.Data.SqlDbType.VarChar, STYLE_SIZE, Cut_Machine.EvalSqlString(false, true, STYLE));
                                needToUpdate = true;
                                first = false;
                            }
                            if (COLOR != _cOLOR)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[COLOR]=@COLOR";
                                SqlHelper.AddWithValue(cmd, "@COLOR", System.Data.SqlDbType.VarChar, COLOR_SIZE, Cut_Machine.EvalSqlString(false, true, COLOR));
                                needToUpdate = true;
                                first = false;
                            }
                            if (ROLL_NUM != _rOLL_NUM)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ROLL_NUM]=@ROLL_NUM";
                                SqlHelper.AddWithValue(cmd, "@ROLL_NUM", System.Data.SqlDbType.VarChar, ROLL_NUM_SIZE, Cut_Machine.EvalSqlString(false, true, ROLL_NUM));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CUTDYELOT != _cUTDYELOT)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CUTDYELOT]=@CUTDYELOT";
                                SqlHelper.AddWithValue(cmd, "@CUTDYELOT", System.Data.SqlDbType.VarChar, CUTDYELOT_SIZE, Cut_Machine.EvalSqlString(false, true, CUTDYELOT));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CUTUOM != _cUTUOM)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CUTUOM]=@CUTUOM";
                                SqlHelper.AddWithValue(cmd, "@CUTUOM", System.Data.SqlDbType.Char, 1, Cut_Machine.EvalSqlString(false, true, CUTUOM));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CUTLENGTH != _cUTLENGTH)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CUTLENGTH]=@CUTLENGTH";
                                SqlHelper.AddWithValue(cmd, "@CUTLENGTH", System.Data.SqlDbType.VarChar, CUTLENGTH_SIZE, Cut_Machine.EvalSqlString(false, true, CUTLENGTH));
                                needToUpdate = true;
                                first = false;
                            }
                            if (ACTUALLENGTHCUT != _aCTUALLENGTHCUT)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ACTUALLENGTHCUT]=@ACTUALLENGTHCUT";
                                SqlHelper.AddWithValue(cmd, "@ACTUALLENGTHCUT", System.Data.SqlDbType.VarChar, ACTUALLENGTHCUT_SIZE, Cut_Machine.EvalSqlString(false, true, ACTUALLENGTHCUT));
                                needToUpdate = true;
                                first = false;
                            }
                            if (ROLLWIDTH != _rOLLWIDTH)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ROLLWIDTH]=@ROLLWIDTH";
                                SqlHelper.AddWithValue(cmd, "@ROLLWIDTH", System.Data.SqlDbType.VarChar, ROLLWIDTH_SIZE, Cut_Machine.EvalSqlString(false, true, ROLLWIDTH));
                                needToUpdate = true;
                                first = false;
                            }
                            if (ROLLASSIGNEDTOCUT != _rOLLASSIGNEDTOCUT)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ROLLASSIGNEDTOCUT]=@ROLLASSIGNEDTOCUT";
                                SqlHelper.AddWithValue(cmd, "@ROLLASSIGNEDTOCUT", System.Data.SqlDbType.VarChar, ROLLASSIGNEDTOCUT_SIZE, Cut_Machine.EvalSqlString(false, true, ROLLASSIGNEDTOCUT));
                                needToUpdate = true;
                                first = false;
                            }
                            if (ROLLASSIGNEDACCUT != _rOLLASSIGNEDACCUT)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[ROLLASSIGNEDACCUT]=@ROLLASSIGNEDACCUT";
                                SqlHelper.AddWithValue(cmd, "@ROLLASSIGNEDACCUT", System.Data.SqlDbType.VarChar, ROLLASSIGNEDACCUT_SIZE, Cut_Machine.EvalSqlString(false, true, ROLLASSIGNEDACCUT));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CUSTOMERID != _cUSTOMERID)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CUSTOMERID]=@CUSTOMERID";
                                SqlHelper.AddWithValue(cmd, "@CUSTOMERID", System.Data.SqlDbType.VarChar, CUSTOMERID_SIZE, Cut_Machine.EvalSqlString(false, true, CUSTOMERID));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CUSTOMERNAME != _cUSTOMERNAME)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CUSTOMERNAME]=@CUSTOMERNAME";
                                SqlHelper.AddWithValue(cmd, "@CUSTOMERNAME", System.Data.SqlDbType.VarChar, CUSTOMERNAME_SIZE, Cut_Machine.EvalSqlString(false, true, CUSTOMERNAME));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CUSTOMERADDRESS != _cUSTOMERADDRESS)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CUSTOMERADDRESS]=@CUSTOMERADDRESS";
                                SqlHelper.AddWithValue(cmd, "@CUSTOMERADDRESS", System.Data.SqlDbType.VarChar, CUSTOMERADDRESS_SIZE, Cut_Machine.EvalSqlString(false, true, CUSTOMERADDRESS));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CUTSTATUS != _cUTSTATUS)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CUTSTATUS]=@CUTSTATUS";
                                SqlHelper.AddWithValue(cmd, "@CUTSTATUS", CUTSTATUS);
                                needToUpdate = true;
                                first = false;
                            }
                            if (EXPORT != _eXPORT)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[EXPORT]=@EXPORT";
                                SqlHelper.AddWithValue(cmd, "@EXPORT", System.Data.SqlDbType.VarChar, EXPORT_SIZE, Cut_Machine.EvalSqlString(false, true, EXPORT));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CANCEL != _cANCEL)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CANCEL]=@CANCEL";
                                SqlHelper.AddWithValue(cmd, "@CANCEL", System.Data.SqlDbType.VarChar, CANCEL_SIZE, Cut_Machine.EvalSqlString(false, true, CANCEL));
                                needToUpdate = true;
                                first = false;
                            }
                            if (MANUAL != _mANUAL)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[MANUAL]=@MANUAL";
                                SqlHelper.AddWithValue(cmd, "@MANUAL", System.Data.SqlDbType.VarChar, MANUAL_SIZE, Cut_Machine.EvalSqlString(false, true, MANUAL));
                                needToUpdate = true;
                                first = false;
                            }
                            if (CUTDATE != _cUTDATE)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CUTDATE]=@CUTDATE";
                                SqlHelper.AddWithValue(cmd, "@CUTDATE", CUTDATE);
                                needToUpdate = true;
                                first = false;
                            }
                            if (DELETEMSG != _dELETEMSG)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[DELETEMSG]=@DELETEMSG";
                                SqlHelper.AddWithValue(cmd, "@DELETEMSG", System.Data.SqlDbType.VarChar, DELETEMSG_SIZE, Cut_Machine.EvalSqlString(false, true, DELETEMSG));
                                needToUpdate = true;
                                first = false;
                            }
                            if (LOCATION != _lOCATION)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[LOCATION]=@LOCATION";
                                SqlHelper.AddWithValue(cmd, "@LOCATION", System.Data.SqlDbType.VarChar, LOCATION_SIZE, Cut_Machine.EvalSqlString(false, true, LOCATION));
                                needToUpdate = true;
                                first = false;
                            }
                            if (MANF != _mANF)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[MANF]=@MANF";
                                SqlHelper.AddWithValue(cmd, "@MANF", System.Data.SqlDbType.VarChar, MANF_SIZE, Cut_Machine.EvalSqlString(false, true, MANF));
                                needToUpdate = true;
                                first = false;
                            }
                            // The balance is compared exactly as a double, so any difference in
                            // its bits, however small, adds the column.
                            if (CURRENTROLLBALANCE != _cURRENTROLLBALANCE)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[CURRENTROLLBALANCE]=@CURRENTROLLBALANCE";
                                SqlHelper.AddWithValue(cmd, "@CURRENTROLLBALANCE", CURRENTROLLBALANCE);
                                needToUpdate = true;
                                first = false;
                            }
                            if (POSTED != _pOSTED)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[POSTED]=@POSTED";
                                SqlHelper.AddWithValue(cmd, "@POSTED", POSTED);
                                needToUpdate = true;
                                first = false;
                            }
                            if (MATERIALTYPE != _mATERIALTYPE)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[MATERIALTYPE]=@MATERIALTYPE";
                                SqlHelper.AddWithValue(cmd, "@MATERIALTYPE", System.Data.SqlDbType.Char, 2, Cut_Machine.EvalSqlString(false, true, MATERIALTYPE));
                                needToUpdate = true;
                                first = false;
                            }
                            if (STORE_INV != _sTORE_INV)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[STORE_INV]=@STORE_INV";
                                SqlHelper.AddWithValue(cmd, "@STORE_INV", STORE_INV);
                                needToUpdate = true;
                                first = false;
                            }
                            
                            // The WHERE clause is always appended, even when nothing changed. The
                            // key selects the row, and the LastChangedDateTime test below adds a
                            // check that the row still holds the version this object loaded.
                            cmd.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                            SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                            // Matching on the loaded last-changed time means the UPDATE affects no
                            // row if the stored value has moved on since, for example after
                            // another save of the same record. A null time needs IS NULL, because
                            // a comparison with = NULL is never true in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column, the text would be UPDATE [dbo].[Cut_Machine]
                            // SET  WHERE, which is not valid SQL, so it is not executed. errorList
                            // then carries no Save result, and PostSave still runs.
                            if (needToUpdate)
                            {
                                // The helper receives the command and the number 1. Its
                                // SqlResponse is recorded under the name Save, so callers see the
                                // database outcome beside any validation result.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                errorList.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Refresh re-reads the row into both the properties and the
                                    // cache. The saved values then stop counting as changes, and
                                    // LastChangedDateTime takes the stored value that the next
                                    // update will compare against.
                                    Refresh();
                                }
                            }
                            // PostSave runs once validation passed, whether the update ran, failed
                            // or was skipped for lack of changes.
                            PostSave(errorList, skipValidation);
                        }
                        #endregion
                    }
                    else
                    {
                        #region Insert
                        errorList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(errorList, skipValidation);
                        if (!skipValidation)
                        {
                            // Same validator call as the update path, but for the Insert
                            // operation, so validation rules can differ between the two.
                            validator = GetDataValidator();
                            errorList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!errorList.IsError)
                        {
                            // The INSERT lists every column except SEQNUM, which the identity
                            // column assigns, and the four audit columns, which this class never
                            // sends. Every value is sent regardless of the cache, because a new
                            // row has nothing to compare against.
                            cmd.CommandText = "INSERT INTO [dbo].[Cut_Machine] ([COMPANYID],[STORE],[INV_NUM],[WOLINE_NUM],[ITEMCODE],[STYLE],[COLOR],[ROLL_NUM],[CUTDYELOT],[CUTUOM],[CUTLENGTH],[ACTUALLENGTHCUT],[ROLLWIDTH],[ROLLASSIGNEDTOCUT],[ROLLASSIGNEDACCUT],[CUSTOMERID],[CUSTOMERNAME],[CUSTOMERADDRESS],[CUTSTATUS],[EXPORT],[CANCEL],[MANUAL],[CUTDATE],[DELETEMSG],[LOCATION],[MANF],[CURRENTROLLBALANCE],[POSTED],[MATERIALTYPE],[STORE_INV]) VALUES (@COMPANYID,@STORE,@INV_NUM,@WOLINE_NUM,@ITEMCODE,@STYLE,@COLOR,@ROLL_NUM,@CUTDYELOT,@CUTUOM,@CUTLENGTH,@ACTUALLENGTHCUT,@ROLLWIDTH,@ROLLASSIGNEDTOCUT,@ROLLASSIGNEDACCUT,@CUSTOMERID,@CUSTOMERNAME,@CUSTOMERADDRESS,@CUTSTATUS,@EXPORT,@CANCEL,@MANUAL,@CUTDATE,@DELETEMSG,@LOCATION,@MANF,@CURRENTROLLBALANCE,@POSTED,@MATERIALTYPE,@STORE_INV)";
                            // Parameter names match the VALUES list one for one. Adding a column
                            // needs a change to the column list, the VALUES list and a new
                            // parameter line here, plus Init, BASE_QUERY and the update blocks.
                            SqlHelper.AddWithValue(cmd, "@COMPANYID", System.Data.SqlDbType.Char, 1, Cut_Machine.EvalSqlString(false, true, COMPANYID));
                            SqlHelper.AddWithValue(cmd, "@STORE", STORE);
                            SqlHelper.AddWithValue(cmd, "@INV_NUM", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, Cut_Machine.EvalSqlString(false, true, INV_NUM));
                            SqlHelper.AddWithValue(cmd, "@WOLINE_NUM", WOLINE_NUM);
                            SqlHelper.AddWithValue(cmd, "@ITEMCODE", System.Data.SqlDbType.VarChar, ITEMCODE_SIZE, Cut_Machine.EvalSqlString(false, true, ITEMCODE));
                            SqlHelper.AddWithValue(cmd, "@STYLE", System.Data.SqlDbType.VarChar, STYLE_SIZE, Cut_Machine.EvalSqlString(false, true, STYLE));
                            SqlHelper.AddWithValue(cmd, "@COLOR", System.Data.SqlDbType.VarChar, COLOR_SIZE, Cut_Machine.EvalSqlString(false, true, COLOR));
                            SqlHelper.AddWithValue(cmd, "@ROLL_NUM", System.Data.SqlDbType.VarChar, ROLL_NUM_SIZE, Cut_Machine.EvalSqlString(false, true, ROLL_NUM));
                            SqlHelper.AddWithValue(cmd, "@CUTDYELOT", System.Data.SqlDbType.VarChar, CUTDYELOT_SIZE, Cut_Machine.EvalSqlString(false, true, CUTDYELOT));
                            SqlHelper.AddWithValue(cmd, "@CUTUOM", System.Data.SqlDbType.Char, 1, Cut_Machine.EvalSqlString(false, true, CUTUOM));
                            SqlHelper.AddWithValue(cmd, "@CUTLENGTH", System.Data.SqlDbType.VarChar, CUTLENGTH_SIZE, Cut_Machine.EvalSqlString(false, true, CUTLENGTH));
                            SqlHelper.AddWithValue(cmd, "@ACTUALLENGTHCUT", System.Data.SqlDbType.VarChar, ACTUALLENGTHCUT_SIZE, Cut_Machine.EvalSqlString(false, true, ACTUALLENGTHCUT));
                            SqlHelper.AddWithValue(cmd, "@ROLLWIDTH", System.Data.SqlDbType.VarChar, ROLLWIDTH_SIZE, Cut_Machine.EvalSqlString(false, true, ROLLWIDTH));
                            SqlHelper.AddWithValue(cmd, "@ROLLASSIGNEDTOCUT", System.Data.SqlDbType.VarChar, ROLLASSIGNEDTOCUT_SIZE, Cut_Machine.EvalSqlString(false, true, ROLLASSIGNEDTOCUT));
                            SqlHelper.AddWithValue(cmd, "@ROLLASSIGNEDACCUT", System.Data.SqlDbType.VarChar, ROLLASSIGNEDACCUT_SIZE, Cut_Machine.EvalSqlString(false, true, ROLLASSIGNEDACCUT));
                            SqlHelper.AddWithValue(cmd, "@CUSTOMERID", System.Data.SqlDbType.VarChar, CUSTOMERID_SIZE, Cut_Machine.EvalSqlString(false, true, CUSTOMERID));
                            SqlHelper.AddWithValue(cmd, "@CUSTOMERNAME", System.Data.SqlDbType.VarChar, CUSTOMERNAME_SIZE, Cut_Machine.EvalSqlString(false, true, CUSTOMERNAME));
                            SqlHelper.AddWithValue(cmd, "@CUSTOMERADDRESS", System.Data.SqlDbType.VarChar, CUSTOMERADDRESS_SIZE, Cut_Machine.EvalSqlString(false, true, CUSTOMERADDRESS));
                            SqlHelper.AddWithValue(cmd, "@CUTSTATUS", CUTSTATUS);
                            SqlHelper.AddWithValue(cmd, "@EXPORT", System.Data.SqlDbType.VarChar, EXPORT_SIZE, Cut_Machine.EvalSqlString(false, true, EXPORT));
                            SqlHelper.AddWithValue(cmd, "@CANCEL", System.Data.SqlDbType.VarChar, CANCEL_SIZE, Cut_Machine.EvalSqlString(false, true, CANCEL));
                            SqlHelper.AddWithValue(cmd, "@MANUAL", System.Data.SqlDbType.VarChar, MANUAL_SIZE, Cut_Machine.EvalSqlString(false, true, MANUAL));
                            SqlHelper.AddWithValue(cmd, "@CUTDATE", CUTDATE);
                            SqlHelper.AddWithValue(cmd, "@DELETEMSG", System.Data.SqlDbType.VarChar, DELETEMSG_SIZE, Cut_Machine.EvalSqlString(false, true, DELETEMSG));
                            SqlHelper.AddWithValue(cmd, "@LOCATION", System.Data.SqlDbType.VarChar, LOCATION_SIZE, Cut_Machine.EvalSqlString(false, true, LOCATION));
                            SqlHelper.AddWithValue(cmd, "@MANF", System.Data.SqlDbType.VarChar, MANF_SIZE, Cut_Machine.EvalSqlString(false, true, MANF));
                            SqlHelper.AddWithValue(cmd, "@CURRENTROLLBALANCE", CURRENTROLLBALANCE);
                            SqlHelper.AddWithValue(cmd, "@POSTED", POSTED);
                            SqlHelper.AddWithValue(cmd, "@MATERIALTYPE", System.Data.SqlDbType.Char, 2, Cut_Machine.EvalSqlString(false, true, MATERIALTYPE));
                            SqlHelper.AddWithValue(cmd, "@STORE_INV", STORE_INV);

                            // The helper hands back the new key in response.Identity. It must be
                            // stored as SEQNUM before Refresh, because Refresh selects the row by
                            // SEQNUM.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            errorList.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // From here on ExistsInDatabase is true, so a later Save on this
                                // object updates the row instead of inserting again.
                                SEQNUM = response.Identity;
                                Refresh();
                            }
                            // PostSave runs after the insert whether or not its response reports
                            // an error, as long as validation passed.
                            PostSave(errorList, skipValidation);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from obtaining the command through PostSave, is logged and added
                // to the returned list rather than thrown to the caller.
                LOG.Error(ex);
                if (errorList == null)
                {
                    // If the failure came before either branch built the list, the operation type
                    // is inferred from SEQNUM at this point. A failed insert, still with SEQNUM 0,
                    // is therefore reported as Insert.
                    errorList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                errorList.AddResult("Save", ex);
            }
            return errorList;
        }
        #endregion

        #region refresh
        /// <summary>
        /// Reloads the object's data from the database
        /// </summary>
        public override bool Refresh()
        {
            // Returns true only when a row with the current SEQNUM was found and loaded. A missing
            // row or any exception leaves rv false.
            bool rv = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = Cut_Machine.BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, for example with SEQNUM 0 on an unsaved object or a
                        // row deleted elsewhere, the object is left exactly as it was.
                        if (rs.Read())
                        {
                            // Init replaces both the properties and the cache, discarding any
                            // edits not yet saved.
                            Init(rs);
                            rv = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rv = false;
            }
            return rv;
        }
        #endregion

        #region get
        /// <summary>
        /// Populates a new instance of this model object from the database
        /// </summary>
        public static Cut_Machine Get(int SEQNUM)
        {
            // Returns null both when no row has this key and when the query throws, so callers
            // cannot tell the two apart from the result alone.
            Cut_Machine rv = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = Cut_Machine.BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Only the first row is read. SEQNUM is the primary key, so at most
                            // one row can match.
                            rv = new Cut_Machine(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rv = null;
            }
            return rv;
        }

        /// <summary>
        /// Populates a new instance of this model object from the database
        /// </summary>
        public static List<Cut_Machine> Get(List<int> SEQNUM)
        {
            // The result starts empty, so an unmatched key list returns an empty list rather than
            // null.
            List<Cut_Machine> rv = new List<Cut_Machine>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = Cut_Machine.BASE_QUERY + "WHERE ";
                    // BASE_QUERY ends with a space and this text ends with WHERE. The helper
                    // receives @Param, the [SEQNUM] column and the key list, and fills in the
                    // condition after WHERE.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SEQNUM]", SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Rows arrive in whatever order the server returns them. There is no ORDER
                        // BY, so the list need not follow the order of the keys passed in.
                        while (rs.Read())
                        {
                            rv.Add(new Cut_Machine(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On error, any rows read so far are dropped and an empty list is returned, which
                // looks the same as finding no matches.
                rv = new List<Cut_Machine>();
            }
            return rv;
        }
        #endregion

        #region ResetFromCached
        /// <summary>
        /// Clears any in-memory updates back to what was last pulled from database
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every cached field back into its property, including SEQNUM and the audit
            // values. All edits since the last construction, load or save are undone, and the next
            // Save finds nothing to update. After a successful Delete the cache holds SEQNUM 0, so
            // resetting keeps the object unsaved.
            SEQNUM = _sEQNUM;
            COMPANYID = _cOMPANYID;
            STORE = _sTORE;
            INV_NUM = _iNV_NUM;
            WOLINE_NUM = _wOLINE_NUM;
            ITEMCODE = _iTEMCODE;
            STYLE = _sTYLE;
            COLOR = _cOLOR;
            ROLL_NUM = _rOLL_NUM;
            CUTDYELOT = _cUTDYELOT;
            CUTUOM = _cUTUOM;
            CUTLENGTH = _cUTLENGTH;
            ACTUALLENGTHCUT = _aCTUALLENGTHCUT;
            ROLLWIDTH = _rOLLWIDTH;
            ROLLASSIGNEDTOCUT = _rOLLASSIGNEDTOCUT;
            ROLLASSIGNEDACCUT = _rOLLASSIGNEDACCUT;
            CUSTOMERID = _cUSTOMERID;
            CUSTOMERNAME = _cUSTOMERNAME;
            CUSTOMERADDRESS = _cUSTOMERADDRESS;
            CUTSTATUS = _cUTSTATUS;
            EXPORT = _eXPORT;
            CANCEL = _cANCEL;
            MANUAL = _mANUAL;
            CUTDATE = _cUTDATE;
            DELETEMSG = _dELETEMSG;
            LOCATION = _lOCATION;
            MANF = _mANF;
            CURRENTROLLBALANCE = _cURRENTROLLBALANCE;
            POSTED = _pOSTED;
            MATERIALTYPE = _mATERIALTYPE;
            STORE_INV = _sTORE_INV;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion

        #region Base Query
        /// <summary>
        /// Lists all 35 columns in table order, the order Init reads by ordinal, and ends with a
        /// trailing space so callers can append a WHERE clause directly. The WITH(NOLOCK) hint lets
        /// the read proceed without waiting on other transactions' locks, and such a read can
        /// return rows those transactions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Cut_Machine].[SEQNUM],[Cut_Machine].[COMPANYID],[Cut_Machine].[STORE],[Cut_Machine].[INV_NUM],[Cut_Machine].[WOLINE_NUM],[Cut_Machine].[ITEMCODE],[Cut_Machine].[STYLE],[Cut_Machine].[COLOR],[Cut_Machine].[ROLL_NUM],[Cut_Machine].[CUTDYELOT],[Cut_Machine].[CUTUOM],[Cut_Machine].[CUTLENGTH],[Cut_Machine].[ACTUALLENGTHCUT],[Cut_Machine].[ROLLWIDTH],[Cut_Machine].[ROLLASSIGNEDTOCUT],[Cut_Machine].[ROLLASSIGNEDACCUT],[Cut_Machine].[CUSTOMERID],[Cut_Machine].[CUSTOMERNAME],[Cut_Machine].[CUSTOMERADDRESS],[Cut_Machine].[CUTSTATUS],[Cut_Machine].[EXPORT],[Cut_Machine].[CANCEL],[Cut_Machine].[MANUAL],[Cut_Machine].[CUTDATE],[Cut_Machine].[DELETEMSG],[Cut_Machine].[LOCATION],[Cut_Machine].[MANF],[Cut_Machine].[CURRENTROLLBALANCE],[Cut_Machine].[POSTED],[Cut_Machine].[MATERIALTYPE],[Cut_Machine].[STORE_INV],[Cut_Machine].[InsertedBy],[Cut_Machine].[InsertedDateTime],[Cut_Machine].[LastChangedBy],[Cut_Machine].[LastChangedDateTime] FROM [dbo].[Cut_Machine] WITH(NOLOCK) ";
        #endregion

        #region Delete
        /// <summary>
        /// Deletes this object from database and returns OperationResponseList containing validation/error information for entire operation
        /// </summary>
        /// <param name="skipValidation">Pass False unless extreme performance issues observed and not caused by database configuration/hardware</param>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the response list is created up front, so the catch block always has
            // one to add to.
            OperationResponseList errorList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Delete has no PreSave step, so only the validator can block it, and
                    // skipValidation true removes even that check.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        errorList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!errorList.IsError)
                    {
                        // The row is chosen by key alone, with no LastChangedDateTime test, so it
                        // is removed even if it changed after this object loaded it. With SEQNUM 0
                        // the statement matches no row, because the identity column starts at 1.
                        cmd.CommandText = "DELETE FROM [dbo].[Cut_Machine] WHERE [SEQNUM]=@SEQNUM";
                        SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        errorList.AddResult("Delete", response);
                        // PostDelete runs after the SQL whether or not the response reports an
                        // error.
                        PostDelete(errorList);
                        if (!response.IsError)
                        {
                            // On success, the key and audit values are cleared in both the
                            // property and the cache, and every other column keeps its value. The
                            // object then counts as unsaved, so calling Save again inserts those
                            // values as a new row with a new SEQNUM.
                            this.SEQNUM = _sEQNUM = 0;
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
                errorList.AddResult("Delete", ex);
            }
            return errorList;
        }
        #endregion

        #region ToString and Equals and GetHashCode
        public override string ToString()
        {
            // Returns the fixed class name, not the key or any other field value.
            return "Cut_Machine";
        }
        public override bool Equals(object obj)
        {
            bool rv = false;
            if (obj != null && obj is Cut_Machine)
            {
                // Equality is by SEQNUM alone. Two objects loaded from the same row are equal even
                // if their other properties differ, and any two unsaved objects are equal because
                // both hold 0.
                rv = ((Cut_Machine)obj).SEQNUM == SEQNUM;
            }
            return rv;
        }
        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, keeping the two consistent. The hash
            // changes when an insert assigns SEQNUM or Delete clears it, so an object used as a
            // dictionary key or held in a hash set should not be saved as new or deleted while it
            // is there.
            return this.SEQNUM.GetHashCode();
        }
        #endregion
    }
}
