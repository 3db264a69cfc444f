/*
 * Maps one row of the [dbo].[Sampinv] table to an object and reads, inserts, updates and deletes
 * that row with SQL Server commands. Each column is kept twice: a public property that callers
 * edit, and a private field holding the value last loaded from the database or copied in by a
 * constructor. Save compares each property with its field and sends only the changed columns in an
 * UPDATE. When SEQNUM is -1 it sends every data column in an INSERT instead, and a successful
 * write calls Refresh so that Init reloads both copies from the stored row. Get, Refresh and the
 * reader constructor all read through BASE_QUERY, and Init depends on that query's column order.
 */
namespace Zenlavo.Model.Common {
    #region Using Directives

    using System;
    using System.Collections.Generic;

    using Zenlavo.Utility;
    using Zenlavo.Model.Validation;
    using System.Data;

    #endregion

    /// <summary>
    /// Class that represents an instance of Zenlavo.Model.Common.Sampinv
    /// </summary>
    public class Sampinv : AbstractModel {

        #region Private member variables

        /// <summary>
        /// Logger named after the class's full name; every catch block in this class writes the
        /// exception here before turning it into a return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Sampinv).FullName);

        /// <summary>
        /// The underscored fields are the snapshot of the last loaded or copied values. Save builds
        /// its UPDATE from the properties that differ from them, and ResetFromCached copies them
        /// back onto the properties. Only the constructors, Init and Delete write them.
        /// </summary>
        private int _sEQNUM;
        private string _pRCODE;
        private string _sTYLE;
        private string _cOLOR;
        private string _mANUFACTOR;
        private string _sUPPLIER;
        /// <summary>
        /// Nullable columns use int? and double?, so null stays distinct from zero both in Save's
        /// change checks and in the values it sends.
        /// </summary>
        private int? _mAXNUMBERAVAIL;
        private int? _cURRENTAVAIL;
        private int? _dAYSALLOWEDOUT;
        private int _sAMPLETYPESEQNUM;
        private double? _dEPOSITAMTREQ;
        private double? _sELLINGPRICE;
        private string _uNITS;
        private int? _rFMSCOLORSEQNUM;
        private int _tHEBARCODE;
        private string _pILE;
        private string _bACKING;
        private string _wIDTH;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constants

        /// <summary>
        /// Table name, also returned by DefaultFriendlyName; the SQL text in this class spells the
        /// table out instead of using this value, so both must change together.
        /// </summary>
        public static readonly string TABLE = "Sampinv";

        /// <summary>
        /// Column names for use elsewhere; the SQL strings in this class write these names directly
        /// rather than reading them from here.
        /// </summary>
        public static readonly string CN_SEQNUM = "SEQNUM";
        public static readonly string CN_PRCODE = "PRCODE";
        public static readonly string CN_STYLE = "STYLE";
        public static readonly string CN_COLOR = "COLOR";
        public static readonly string CN_MANUFACTOR = "MANUFACTOR";
        public static readonly string CN_SUPPLIER = "SUPPLIER";
        public static readonly string CN_MAXNUMBERAVAIL = "MAXNUMBERAVAIL";
        public static readonly string CN_CURRENTAVAIL = "CURRENTAVAIL";
        public static readonly string CN_DAYSALLOWEDOUT = "DAYSALLOWEDOUT";
        public static readonly string CN_SAMPLETYPESEQNUM = "SAMPLETYPESEQNUM";
        public static readonly string CN_DEPOSITAMTREQ = "DEPOSITAMTREQ";
        public static readonly string CN_SELLINGPRICE = "SELLINGPRICE";
        public static readonly string CN_UNITS = "UNITS";
        public static readonly string CN_RFMSCOLORSEQNUM = "RFMSCOLORSEQNUM";
        public static readonly string CN_THEBARCODE = "THEBARCODE";
        public static readonly string CN_PILE = "PILE";
        public static readonly string CN_BACKING = "BACKING";
        public static readonly string CN_WIDTH = "WIDTH";

        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// SUPPLIER_SIZE is the parameter length that both Save branches use for the VarChar
        /// SUPPLIER column; the other string columns pass their lengths as literals.
        /// </summary>
        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an unsaved record. SEQNUM -1 is the value ExistsInDatabase treats as not stored,
        /// so the first Save inserts. Each property and its snapshot field start equal, so nothing
        /// counts as changed yet. PRCODE, UNITS, PILE and WIDTH, the strings Init reads as
        /// nullable, start null; the other strings start empty. AddOnInit is called last, and only
        /// this constructor passes true.
        /// </summary>
        public Sampinv() {
            _sEQNUM = SEQNUM = -1;
            _pRCODE = PRCODE = null;
            _sTYLE = STYLE = "";
            _cOLOR = COLOR = "";
            _mANUFACTOR = MANUFACTOR = "";
            _sUPPLIER = SUPPLIER = "";
            _mAXNUMBERAVAIL = MAXNUMBERAVAIL = null;
            _cURRENTAVAIL = CURRENTAVAIL = null;
            _dAYSALLOWEDOUT = DAYSALLOWEDOUT = null;
            // The non-nullable ints SAMPLETYPESEQNUM and THEBARCODE start at 0, and an insert
            // sends that 0 unless the caller sets them.
            _sAMPLETYPESEQNUM = SAMPLETYPESEQNUM = 0;
            _dEPOSITAMTREQ = DEPOSITAMTREQ = null;
            _sELLINGPRICE = SELLINGPRICE = null;
            _uNITS = UNITS = null;
            _rFMSCOLORSEQNUM = RFMSCOLORSEQNUM = null;
            _tHEBARCODE = THEBARCODE = 0;
            _pILE = PILE = null;
            _bACKING = BACKING = "";
            _wIDTH = WIDTH = null;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another record. With clearPrimaryKey left true, SEQNUM stays -1, so Save inserts
        /// the copy as a new row with a fresh key; with false the copy keeps the key and Save
        /// updates the same row. Each value goes into both property and snapshot, so copied values
        /// are not seen as changes. A null argument gives the same result as the default
        /// constructor; otherwise AddOnInit runs twice, with true from this() and then false.
        /// </summary>
        public Sampinv(Sampinv sampinv, bool clearPrimaryKey = true)
            : this() {
            if (sampinv != null) {
                if (!clearPrimaryKey) {
                    SEQNUM = _sEQNUM = sampinv.SEQNUM;
                }
                PRCODE = _pRCODE = sampinv.PRCODE;
                STYLE = _sTYLE = sampinv.STYLE;
                COLOR = _cOLOR = sampinv.COLOR;
                MANUFACTOR = _mANUFACTOR = sampinv.MANUFACTOR;
                SUPPLIER = _sUPPLIER = sampinv.SUPPLIER;
                MAXNUMBERAVAIL = _mAXNUMBERAVAIL = sampinv.MAXNUMBERAVAIL;
                CURRENTAVAIL = _cURRENTAVAIL = sampinv.CURRENTAVAIL;
                DAYSALLOWEDOUT = _dAYSALLOWEDOUT = sampinv.DAYSALLOWEDOUT;
                SAMPLETYPESEQNUM = _sAMPLETYPESEQNUM = sampinv.SAMPLETYPESEQNUM;
                DEPOSITAMTREQ = _dEPOSITAMTREQ = sampinv.DEPOSITAMTREQ;
                SELLINGPRICE = _sELLINGPRICE = sampinv.SELLINGPRICE;
                UNITS = _uNITS = sampinv.UNITS;
                RFMSCOLORSEQNUM = _rFMSCOLORSEQNUM = sampinv.RFMSCOLORSEQNUM;
                THEBARCODE = _tHEBARCODE = sampinv.THEBARCODE;
                PILE = _pILE = sampinv.PILE;
                BACKING = _bACKING = sampinv.BACKING;
                WIDTH = _wIDTH = sampinv.WIDTH;
                InsertedBy = _insertedBy = sampinv.InsertedBy;
                InsertedDateTime = _insertedDateTime = sampinv.InsertedDateTime;
                LastChangedBy = _lastChangedBy = sampinv.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = sampinv.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds a record from the reader's current row. The caller must already have called Read,
        /// and the row must follow BASE_QUERY's column order; both Get overloads create records
        /// this way.
        /// </summary>
        internal Sampinv(System.Data.SqlClient.SqlDataReader rs)
            : this() {
            Init(rs);
            AddOnInit(false);
        }

        #endregion

        #region Access Methods

        /// <summary>
        /// Reads columns by position, so ordinals 0 through 21 must line up with BASE_QUERY.
        /// Columns read with GetInt32 or GetString must not be NULL, because SqlDataReader throws
        /// on NULL for those calls; the rest go through the nullable helpers. Every value is
        /// written to both property and snapshot, which is how the reload after a Save clears the
        /// changed state.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs) {
            this.SEQNUM = this._sEQNUM = rs.GetInt32(0);          
            this.PRCODE = this._pRCODE = Utility.SqlHelper.GetNullableString(rs, 1);
            this.STYLE = this._sTYLE = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));          
            this.COLOR = this._cOLOR = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));          
            this.MANUFACTOR = this._mANUFACTOR = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));          
            this.SUPPLIER = this._sUPPLIER = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.MAXNUMBERAVAIL = this._mAXNUMBERAVAIL = Utility.SqlHelper.GetNullableInt(rs, 6);
            this.CURRENTAVAIL = this._cURRENTAVAIL = Utility.SqlHelper.GetNullableInt(rs, 7);
            this.DAYSALLOWEDOUT = this._dAYSALLOWEDOUT = Utility.SqlHelper.GetNullableInt(rs, 8);
            this.SAMPLETYPESEQNUM = this._sAMPLETYPESEQNUM = rs.GetInt32(9);
            this.DEPOSITAMTREQ = this._dEPOSITAMTREQ = Utility.SqlHelper.GetNullableDouble(rs, 10);
            this.SELLINGPRICE = this._sELLINGPRICE = Utility.SqlHelper.GetNullableDouble(rs, 11);
            this.UNITS = this._uNITS = Utility.SqlHelper.GetNullableString(rs, 12);
            this.RFMSCOLORSEQNUM = this._rFMSCOLORSEQNUM = Utility.SqlHelper.GetNullableInt(rs, 13);
            this.THEBARCODE = this._tHEBARCODE = rs.GetInt32(14);
            this.PILE = this._pILE = Utility.SqlHelper.GetNullableString(rs, 15);          
            this.BACKING = this._bACKING = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.WIDTH = this._wIDTH = Utility.SqlHelper.GetNullableString(rs, 17);          
            this.InsertedBy = this._insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));          
            this.InsertedDateTime = this._insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 19);          
            this.LastChangedBy = this._lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(20));
            this.LastChangedDateTime = this._lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 21);
        }

        public void Merge(Sampinv sampinv) {
            if (sampinv != null) {
                PRCODE = sampinv.PRCODE;
                STYLE = sampinv.STYLE;
                COLOR = sampinv.COLOR;
                MANUFACTOR = sampinv.MANUFACTOR;
                SUPPLIER = sampinv.SUPPLIER;
                MAXNUMBERAVAIL = sampinv.MAXNUMBERAVAIL;
                CURRENTAVAIL = sampinv.CURRENTAVAIL;
                DAYSALLOWEDOUT = sampinv.DAYSALLOWEDOUT;
                SAMPLETYPESEQNUM = sampinv.SAMPLETYPESEQNUM;
                DEPOSITAMTREQ = sampinv.DEPOSITAMTREQ;
                SELLINGPRICE = sampinv.SELLINGPRICE;
                UNITS = sampinv.UNITS;
                RFMSCOLORSEQNUM = sampinv.RFMSCOLORSEQNUM;
                THEBARCODE = sampinv.THEBARCODE;
                PILE = sampinv.PILE;
                BACKING = sampinv.BACKING;
                WIDTH = sampinv.WIDTH;
                InsertedBy = sampinv.InsertedBy;
                InsertedDateTime = sampinv.InsertedDateTime;
                LastChangedBy = sampinv.LastChangedBy;
                LastChangedDateTime = sampinv.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Row key, where -1 means not yet stored. Only this assembly can set it, and the insert
        /// branch of Save sets it from GetNextIdentity.
        /// </summary>
        public int SEQNUM {
            get;
            internal set;
        }

        public string PRCODE {
            get;
            set;
        }

        public string STYLE {
            get;
            set;
        }

        public string COLOR {
            get;
            set;
        }

        public string MANUFACTOR {
            get;
            set;
        }

        public string SUPPLIER {
            get;
            set;
        }

        public int? MAXNUMBERAVAIL {
            get;
            set;
        }

        public int? CURRENTAVAIL {
            get;
            set;
        }

        public int? DAYSALLOWEDOUT {
            get;
            set;
        }

        public int SAMPLETYPESEQNUM {
            get;
            set;
        }

        public double? DEPOSITAMTREQ {
            get;
            set;
        }

        public double? SELLINGPRICE {
            get;
            set;
        }

        public string UNITS {
            get;
            set;
        }

        public int? RFMSCOLORSEQNUM {
            get;
            set;
        }

        public int THEBARCODE {
            get;
            set;
        }

        public string PILE {
            get;
            set;
        }

        public string BACKING {
            get;
            set;
        }

        public string WIDTH {
            get;
            set;
        }

        /// <summary>
        /// The four audit values are only ever read from the row: neither Save branch writes these
        /// columns, so setting them changes nothing stored. The one effect is that
        /// LastChangedDateTime feeds the UPDATE's WHERE clause.
        /// </summary>
        public string InsertedBy {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime {
            get;
            internal set;
        }

        public string LastChangedBy {
            get;
            internal set;
        }

        public DateTime? LastChangedDateTime {
            get;
            internal set;
        }

        /// <summary>
        /// True while SEQNUM is -1, which is exactly when Save takes its INSERT branch.
        /// </summary>
        public override bool IsInsert {
            get {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity {
            get {
                // The identity is the number's text, for example "-1" for an unsaved record.
                return this.SEQNUM.ToString();
            }
        }

        /// <summary>
        /// Returns the table name rather than anything taken from the row.
        /// </summary>
        public override string DefaultFriendlyName {
            get {
                return TABLE;
            }
        }

        #endregion

        #region Persistence Methods

        /// <summary>
        /// Writes the record and reports the outcome in the returned list instead of throwing. The
        /// branch is chosen by ExistsInDatabase. In both branches PreSave runs first, then
        /// validation unless skipValidation is true, and the write happens only when neither left
        /// an error in the list. PostSave runs after that point but is skipped when the list
        /// already holds an error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList responses = null;
            IDataValidator validator = null;
            try {
                // The command is disposed when the using block ends, so each call to Save starts
                // from a fresh command with no leftover parameters.
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!responses.IsError) {
                            // isFirstSet keeps a comma off the first assignment, and hasChanged
                            // records whether any column was added. For example, if only STYLE and
                            // SUPPLIER differ from their snapshots, the text becomes UPDATE
                            // [dbo].[Sampinv] SET [STYLE]=@STYLE,[SUPPLIER]=@SUPPLIER, followed by
                            // the WHERE clause.
                            bool isFirstSet = true;
                            bool hasChanged = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[Sampinv] SET ";
                            // Each check compares the property with its snapshot. Strings use
                            // value equality. For nullable numbers two nulls are equal, while null
                            // against any value is a change, so clearing a value back to null is
                            // written too.
                            if (this.PRCODE != this._pRCODE) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[PRCODE]=@PRCODE";
                                // The first EvalSqlString argument is true for exactly the four
                                // string columns Init reads as nullable, and false for those it
                                // reads with GetString.
                                SqlHelper.AddWithValue(sqlCommand, "@PRCODE", SqlDbType.Char, 2, EvalSqlString(true, true, this.PRCODE));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.STYLE != this._sTYLE) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[STYLE]=@STYLE";
                                SqlHelper.AddWithValue(sqlCommand, "@STYLE", SqlDbType.Char, 80, EvalSqlString(false, true, this.STYLE));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.COLOR != this._cOLOR) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[COLOR]=@COLOR";
                                SqlHelper.AddWithValue(sqlCommand, "@COLOR", SqlDbType.Char, 80, EvalSqlString(false, true, this.COLOR));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.MANUFACTOR != this._mANUFACTOR) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[MANUFACTOR]=@MANUFACTOR";
                                SqlHelper.AddWithValue(sqlCommand, "@MANUFACTOR", SqlDbType.Char, 80, EvalSqlString(false, true, this.MANUFACTOR));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.SUPPLIER != this._sUPPLIER) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[SUPPLIER]=@SUPPLIER";
                                // SUPPLIER is the only string column sent as VarChar; the others
                                // are fixed-length Char with literal sizes.
                                SqlHelper.AddWithValue(sqlCommand, "@SUPPLIER", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.SUPPLIER));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.MAXNUMBERAVAIL != this._mAXNUMBERAVAIL) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[MAXNUMBERAVAIL]=@MAXNUMBERAVAIL";
                                SqlHelper.AddWithValue(sqlCommand, "@MAXNUMBERAVAIL", this.MAXNUMBERAVAIL);
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.CURRENTAVAIL != this._cURRENTAVAIL) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[CURRENTAVAIL]=@CURRENTAVAIL";
                                SqlHelper.AddWithValue(sqlCommand, "@CURRENTAVAIL", this.CURRENTAVAIL);
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.DAYSALLOWEDOUT != this._dAYSALLOWEDOUT) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[DAYSALLOWEDOUT]=@DAYSALLOWEDOUT";
                                SqlHelper.AddWithValue(sqlCommand, "@DAYSALLOWEDOUT", this.DAYSALLOWEDOUT);
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.SAMPLETYPESEQNUM != this._sAMPLETYPESEQNUM) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[SAMPLETYPESEQNUM]=@SAMPLETYPESEQNUM";
                                SqlHelper.AddWithValue(sqlCommand, "@SAMPLETYPESEQNUM", this.SAMPLETYPESEQNUM);
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.DEPOSITAMTREQ != this._dEPOSITAMTREQ) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[DEPOSITAMTREQ]=@DEPOSITAMTREQ";
                                SqlHelper.AddWithValue(sqlCommand, "@DEPOSITAMTREQ", this.DEPOSITAMTREQ);
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.SELLINGPRICE != this._sELLINGPRICE) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[SELLINGPRICE]=@SELLINGPRICE";
                                SqlHelper.AddWithValue(sqlCommand, "@SELLINGPRICE", this.SELLINGPRICE);
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.UNITS != this._uNITS) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[UNITS]=@UNITS";
                                SqlHelper.AddWithValue(sqlCommand, "@UNITS", SqlDbType.Char, 5, EvalSqlString(true, true, this.UNITS));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.RFMSCOLORSEQNUM != this._rFMSCOLORSEQNUM) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[RFMSCOLORSEQNUM]=@RFMSCOLORSEQNUM";
                                SqlHelper.AddWithValue(sqlCommand, "@RFMSCOLORSEQNUM", this.RFMSCOLORSEQNUM);
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.THEBARCODE != this._tHEBARCODE) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[THEBARCODE]=@THEBARCODE";
                                SqlHelper.AddWithValue(sqlCommand, "@THEBARCODE", this.THEBARCODE);
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.PILE != this._pILE) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[PILE]=@PILE";
                                SqlHelper.AddWithValue(sqlCommand, "@PILE", SqlDbType.Char, 60, EvalSqlString(true, true, this.PILE));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.BACKING != this._bACKING) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[BACKING]=@BACKING";
                                SqlHelper.AddWithValue(sqlCommand, "@BACKING", SqlDbType.Char, 80, EvalSqlString(false, true, this.BACKING));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            if (this.WIDTH != this._wIDTH) {
                                sqlCommand.CommandText += (isFirstSet ? "" : ",") + "[WIDTH]=@WIDTH";
                                SqlHelper.AddWithValue(sqlCommand, "@WIDTH", SqlDbType.Char, 60, EvalSqlString(true, true, this.WIDTH));
                                hasChanged = true;
                                isFirstSet = false;
                            }
                            // The WHERE clause is appended even when no column changed, but in
                            // that case the command never runs.
                            sqlCommand.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                            SqlHelper.AddWithValue(sqlCommand, "@SEQNUM", SEQNUM);
                            // The timestamp loaded with the record is part of the match, so the
                            // row is updated only if its stored LastChangedDateTime is still the
                            // one this object holds. A null timestamp needs IS NULL, because in
                            // SQL an equality comparison with NULL never matches.
                            if (this.LastChangedDateTime == null) {
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // When nothing changed, no command is sent and no Save result is added
                            // to the list.
                            if (hasChanged) {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                responses.AddResult("Save", response);
                                // Success reloads the row through Refresh, which overwrites
                                // properties and snapshots with the stored values, audit columns
                                // included.
                                if (!response.IsError) {
                                    Refresh();
                                }
                            }
                            // PostSave runs here even when nothing changed and nothing was sent.
                            PostSave(responses, skipValidation);
                        }
                    }
                    else {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!responses.IsError) {
                            // The INSERT lists the key and data columns but none of the four audit
                            // columns, so whatever the new row holds for them reaches this object
                            // only through the Refresh after success.
                            sqlCommand.CommandText = "INSERT INTO [dbo].[Sampinv] " +
                                "([SEQNUM]" +
                                ",[PRCODE]" +
                                ",[STYLE]" +
                                ",[COLOR]" +
                                ",[MANUFACTOR]" +
                                ",[SUPPLIER]" +
                                ",[MAXNUMBERAVAIL]" +
                                ",[CURRENTAVAIL]" +
                                ",[DAYSALLOWEDOUT]" +
                                ",[SAMPLETYPESEQNUM]" +
                                ",[DEPOSITAMTREQ]" +
                                ",[SELLINGPRICE]" +
                                ",[UNITS]" +
                                ",[RFMSCOLORSEQNUM]" +
                                ",[THEBARCODE]" +
                                ",[PILE]" +
                                ",[BACKING]" +
                                ",[WIDTH]" +
                                ") VALUES (" +
                                "@SEQNUM" +
                                ",@PRCODE" +
                                ",@STYLE" +
                                ",@COLOR" +
                                ",@MANUFACTOR" +
                                ",@SUPPLIER" +
                                ",@MAXNUMBERAVAIL" +
                                ",@CURRENTAVAIL" +
                                ",@DAYSALLOWEDOUT" +
                                ",@SAMPLETYPESEQNUM" +
                                ",@DEPOSITAMTREQ" +
                                ",@SELLINGPRICE" +
                                ",@UNITS" +
                                ",@RFMSCOLORSEQNUM" +
                                ",@THEBARCODE" +
                                ",@PILE" +
                                ",@BACKING" +
                                ",@WIDTH" +
                                ")";
                            // The key comes from MAX+1 before the insert. For example, if the
                            // highest stored SEQNUM is 41, the new row gets 42. SEQNUM is set on
                            // the object before the command runs, and put back to -1 if the insert
                            // then fails.
                            SEQNUM = (int)GetNextIdentity();
                            // SEQNUM was assigned just above, so this parameter carries the newly
                            // computed key.
                            SqlHelper.AddWithValue(sqlCommand, "@SEQNUM", this.SEQNUM);
                            SqlHelper.AddWithValue(sqlCommand, "@PRCODE", SqlDbType.Char, 2, EvalSqlString(true, true, this.PRCODE));
                            SqlHelper.AddWithValue(sqlCommand, "@STYLE", SqlDbType.Char, 80, EvalSqlString(false, true, this.STYLE));
                            SqlHelper.AddWithValue(sqlCommand, "@COLOR", SqlDbType.Char, 80, EvalSqlString(false, true, this.COLOR));
                            SqlHelper.AddWithValue(sqlCommand, "@MANUFACTOR", SqlDbType.Char, 80, EvalSqlString(false, true, this.MANUFACTOR));
                            SqlHelper.AddWithValue(sqlCommand, "@SUPPLIER", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.SUPPLIER));
                            SqlHelper.AddWithValue(sqlCommand, "@MAXNUMBERAVAIL", this.MAXNUMBERAVAIL);
                            SqlHelper.AddWithValue(sqlCommand, "@CURRENTAVAIL", this.CURRENTAVAIL);
                            SqlHelper.AddWithValue(sqlCommand, "@DAYSALLOWEDOUT", this.DAYSALLOWEDOUT);
                            SqlHelper.AddWithValue(sqlCommand, "@SAMPLETYPESEQNUM", this.SAMPLETYPESEQNUM);
                            SqlHelper.AddWithValue(sqlCommand, "@DEPOSITAMTREQ", this.DEPOSITAMTREQ);
                            SqlHelper.AddWithValue(sqlCommand, "@SELLINGPRICE", this.SELLINGPRICE);
                            SqlHelper.AddWithValue(sqlCommand, "@UNITS", SqlDbType.Char, 5, EvalSqlString(true, true, this.UNITS));
                            SqlHelper.AddWithValue(sqlCommand, "@RFMSCOLORSEQNUM", this.RFMSCOLORSEQNUM);
                            SqlHelper.AddWithValue(sqlCommand, "@THEBARCODE", this.THEBARCODE);
                            SqlHelper.AddWithValue(sqlCommand, "@PILE", SqlDbType.Char, 60, EvalSqlString(true, true, this.PILE));
                            SqlHelper.AddWithValue(sqlCommand, "@BACKING", SqlDbType.Char, 80, EvalSqlString(false, true, this.BACKING));
                            SqlHelper.AddWithValue(sqlCommand, "@WIDTH", SqlDbType.Char, 60, EvalSqlString(true, true, this.WIDTH));
                            SqlResponse response = SqlHelper.ExecuteInsertWithErrorReporting(sqlCommand);
                            responses.AddResult("Save", response);
                            if (!response.IsError) {
                                Refresh();
                            }
                            else {
                                // Putting SEQNUM back to -1 keeps ExistsInDatabase false, so a
                                // retry takes the insert branch again and asks for a new key.
                                SEQNUM = -1;
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception sqlException) {
                LOG.Error(sqlException);
                // If the exception came before the list was built, one is built here so the caller
                // still receives a list with the exception recorded; the operation type is chosen
                // from the current SEQNUM.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", sqlException);
            }
            return responses;
        }

        /// <summary>
        /// Reloads the row for the current SEQNUM and, when a row is found, overwrites every
        /// property and snapshot with it, discarding unsaved edits. Returns false when no row
        /// matches or when any exception is thrown; the exception is logged.
        /// </summary>
        public override bool Refresh() {
            bool retVal = false;
            try {
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(sqlCommand, "@SEQNUM", SEQNUM);
                    using (System.Data.SqlClient.SqlDataReader rs = sqlCommand.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            } catch (Exception sqlException) {
                LOG.Error(sqlException);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Shared SELECT used by Refresh and both Get overloads. The column order must match the
        /// ordinals in Init, and the text ends with a space so a WHERE clause can be appended
        /// directly. WITH(NOLOCK) reads without waiting on locks, so it can return uncommitted
        /// data.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[Sampinv].[SEQNUM]" +
            ",[Sampinv].[PRCODE]" +
            ",[Sampinv].[STYLE]" +
            ",[Sampinv].[COLOR]" +
            ",[Sampinv].[MANUFACTOR]" +
            ",[Sampinv].[SUPPLIER]" +
            ",[Sampinv].[MAXNUMBERAVAIL]" +
            ",[Sampinv].[CURRENTAVAIL]" +
            ",[Sampinv].[DAYSALLOWEDOUT]" +
            ",[Sampinv].[SAMPLETYPESEQNUM]" +
            ",[Sampinv].[DEPOSITAMTREQ]" +
            ",[Sampinv].[SELLINGPRICE]" +
            ",[Sampinv].[UNITS]" +
            ",[Sampinv].[RFMSCOLORSEQNUM]" +
            ",[Sampinv].[THEBARCODE]" +
            ",[Sampinv].[PILE]" +
            ",[Sampinv].[BACKING]" +
            ",[Sampinv].[WIDTH]" +
            ",[Sampinv].[InsertedBy]" +
            ",[Sampinv].[InsertedDateTime]" +
            ",[Sampinv].[LastChangedBy]" +
            ",[Sampinv].[LastChangedDateTime] " +
            "FROM [dbo].[Sampinv] WITH(NOLOCK) ";

        /// <summary>
        /// Returns the row with the given key, or null when no row matches or the read fails. The
        /// caller cannot tell these two cases apart; a failure shows only in the log.
        /// </summary>
        public static Sampinv Get(int SEQNUM) {
            Sampinv retVal = null;
            try {
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(sqlCommand, "@SEQNUM", SEQNUM);
                    using (System.Data.SqlClient.SqlDataReader rs = sqlCommand.ExecuteReader()) {
                        if (rs.Read()) {
                            retVal = new Sampinv(rs);
                        }
                    }
                }
            } catch (Exception sqlException) {
                LOG.Error(sqlException);
                retVal = null;
            }
            return retVal;
        }


        public static List<Sampinv> Get(List<int> SEQNUM) {
            List<Sampinv> retVal = new List<Sampinv>();
            try {
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SEQNUM]", SEQNUM, false, false);
                    using (System.Data.SqlClient.SqlDataReader rs = sqlCommand.ExecuteReader()) {
                        while (rs.Read()) {
                            retVal.Add(new Sampinv(rs));
                        }
                    }
                }
            } catch (Exception sqlException) {
                LOG.Error(sqlException);
                retVal = new List<Sampinv>();
            }
            return retVal;
        }

        /// <summary>
        /// Discards edits by copying every snapshot back onto its property, SEQNUM included. This
        /// returns the record to its state after the last constructor, Init or Delete, and also
        /// undoes a Merge that has not been saved.
        /// </summary>
        public void ResetFromCached() {
            SEQNUM= this._sEQNUM;
            PRCODE = this._pRCODE;
            STYLE = this._sTYLE;
            COLOR = this._cOLOR;
            MANUFACTOR = this._mANUFACTOR;
            SUPPLIER = this._sUPPLIER;
            MAXNUMBERAVAIL = this._mAXNUMBERAVAIL;
            CURRENTAVAIL = this._cURRENTAVAIL;
            DAYSALLOWEDOUT = this._dAYSALLOWEDOUT;
            SAMPLETYPESEQNUM = this._sAMPLETYPESEQNUM;
            DEPOSITAMTREQ = this._dEPOSITAMTREQ;
            SELLINGPRICE = this._sELLINGPRICE;
            UNITS = this._uNITS;
            RFMSCOLORSEQNUM = this._rFMSCOLORSEQNUM;
            THEBARCODE = this._tHEBARCODE;
            PILE = this._pILE;
            BACKING = this._bACKING;
            WIDTH = this._wIDTH;
            InsertedBy = this._insertedBy;
            InsertedDateTime = this._insertedDateTime;
            LastChangedBy = this._lastChangedBy;
            LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, this builds its response list before the try and calls no pre-hook.
        /// Validation runs unless skipped, and PostDelete runs after the command whether the delete
        /// succeeded or not.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try {
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        validator = GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!responses.IsError) {
                        sqlCommand.CommandText = "DELETE FROM [dbo].[Sampinv] WHERE [SEQNUM]=@SEQNUM";
                        SqlHelper.AddWithValue(sqlCommand, "@SEQNUM", SEQNUM);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        responses.AddResult("Delete", response);
                        PostDelete(responses);
                        if (!response.IsError) {
                            // On success only the key and audit values are cleared, in properties
                            // and snapshots alike; the data columns keep their values. SEQNUM
                            // becomes 0 here, not the -1 the constructor uses.
                            SEQNUM = this._sEQNUM = 0;
                            InsertedBy = this._insertedBy = "";
                            InsertedDateTime = this._insertedDateTime = null;
                            LastChangedBy = this._lastChangedBy = "";
                            LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception sqlException) {
                LOG.Error(sqlException);
                // An exception is recorded under the same Delete key as a normal response, and the
                // key and audit values are left as they were.
                responses.AddResult("Delete", sqlException);
            }
            return responses;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns the type name only, not the key or any column value.
        /// </summary>
        public override string ToString() {
            return "Sampinv";
        }

        /// <summary>
        /// Two records are equal when their SEQNUM values match, whatever the other columns hold,
        /// so any two unsaved records, both at -1, compare equal.
        /// </summary>
        public override bool Equals(object obj) {
            bool retVal = false;
            if (obj != null) {
                if (obj is Sampinv) {
                    retVal = ((Sampinv)obj).SEQNUM == this.SEQNUM;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Hashes only SEQNUM to match Equals. An insert changes SEQNUM and therefore the hash, so
        /// a record should not sit in a hashed collection across a Save that inserts it.
        /// </summary>
        public override int GetHashCode() {
            return SEQNUM.GetHashCode();
        }

        /// <summary>
        /// Only -1 counts as not stored; any other key, including 0, is treated as an existing row.
        /// </summary>
        public override bool ExistsInDatabase {
            get {
                return !(this.SEQNUM == -1);
            }
        }

        /// <summary>
        /// Computes the next key; Save calls it in the insert branch after validation, just before
        /// the command runs. It has no catch of its own, so a failure here reaches Save's catch. On
        /// an empty table MAX returns NULL, and NULL plus one is still NULL.
        /// </summary>
        protected override object GetNextIdentity() {
            using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                sqlCommand.CommandText = "SELECT MAX([SEQNUM])+1 FROM [dbo].[Sampinv] WITH(NOLOCK)";
                return SqlHelper.ExecuteScalar<int>(sqlCommand, 1);
            }
        }

        #endregion

    }

}
