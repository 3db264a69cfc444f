/*
 * Maps rows of the Store table to objects and back. A reader row fills an instance through Init,
 * whose column ordinals follow BASE_QUERY. Save writes either a full INSERT or an UPDATE limited
 * to the properties that differ from the private fields Init last set. Each property has a private
 * twin field holding the loaded value; the constructor, Init and Delete set both, while callers
 * change only the property, which is how Save tells what changed. The public static methods reach
 * stores only through List, which fills a dictionary keyed by SeqNum under a lock; Save and Delete
 * set that dictionary to null on success, so the next lookup reloads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one store (location) row. Stores are read through a shared cache that reloads when the
    /// table changes; a store is found by its number (the [Store] column).
    /// </summary>
    public class Store : AbstractModel
    {
        /// <summary>
        /// Shared logger for the exceptions that Save, Refresh, Query and Delete catch. Each of
        /// those methods logs and returns a result instead of rethrowing, so callers see failures
        /// only through the return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Store).FullName);

        /// <summary>
        /// DefaultFriendlyName returns this table name, and List passes it to
        /// NeedToRefreshStaticList. The SQL text in this class names [dbo].[Store] literally rather
        /// than through this constant, so renaming the table means editing those strings too.
        /// </summary>
        public static readonly string TABLE = "Store";
        /// <summary>
        /// Column name constants. CN_Store names the column that holds the store number; it shares
        /// its name with the table, and the StoreNumber property is the one mapped to it.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_StoreName = "StoreName";
        public static readonly string CN_Address1 = "Address1";
        public static readonly string CN_Address2 = "Address2";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_County = "County";
        public static readonly string CN_Telephone = "Telephone";
        public static readonly string CN_Fax = "Fax";
        public static readonly string CN_Modem = "Modem";
        public static readonly string CN_TaxMethod = "TaxMethod";
        public static readonly string CN_SalesTaxBase = "SalesTaxBase";
        public static readonly string CN_SalesTaxPerc = "SalesTaxPerc";
        public static readonly string CN_UseTaxPerc = "UseTaxPerc";
        public static readonly string CN_MiscTaxBase = "MiscTaxBase";
        public static readonly string CN_MiscTaxPerc = "MiscTaxPerc";
        public static readonly string CN_PayTaxWhen = "PayTaxWhen";
        public static readonly string CN_TaxCode = "TaxCode";
        public static readonly string CN_Division = "Division";
        public static readonly string CN_CheckDuplicate = "CheckDuplicate";
        public static readonly string CN_RequireStyles = "RequireStyles";
        public static readonly string CN_Mp2Site = "Mp2Site";
        public static readonly string CN_InActive = "InActive";
        public static readonly string CN_WriteOff = "WriteOff";
        public static readonly string CN_InvoicePrefix = "InvoicePrefix";
        public static readonly string CN_QuotePrefix = "QuotePrefix";
        public static readonly string CN_BidproPrefix = "BidproPrefix";
        public static readonly string CN_XMemberNumber = "XMemberNumber";
        public static readonly string CN_MerID = "MerID";
        public static readonly string CN_MerUserName = "MerUserName";
        public static readonly string CN_MerPW = "MerPW";
        public static readonly string CN_QRCodeFile = "QRCodeFile";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths passed with each VarChar parameter in Save, one per string column that Save
        /// writes; for example State goes out as a VarChar of size 5 and QRCodeFile as 255.
        /// Numeric, flag and date columns have no entry here.
        /// </summary>
        public static readonly int STORENAME_SIZE = 30;
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_SIZE = 30;
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int COUNTY_SIZE = 20;
        public static readonly int TELEPHONE_SIZE = 12;
        public static readonly int FAX_SIZE = 12;
        public static readonly int MODEM_SIZE = 12;
        public static readonly int TAXMETHOD_SIZE = 1;
        public static readonly int SALESTAXBASE_SIZE = 1;
        public static readonly int MISCTAXBASE_SIZE = 1;
        public static readonly int PAYTAXWHEN_SIZE = 1;
        public static readonly int TAXCODE_SIZE = 10;
        public static readonly int DIVISION_SIZE = 10;
        public static readonly int MP2SITE_SIZE = 10;
        public static readonly int INVOICEPREFIX_SIZE = 3;
        public static readonly int QUOTEPREFIX_SIZE = 3;
        public static readonly int BIDPROPREFIX_SIZE = 3;
        public static readonly int XMEMBERNUMBER_SIZE = 20;
        public static readonly int MERID_SIZE = 50;
        public static readonly int MERUSERNAME_SIZE = 50;
        public static readonly int MERPW_SIZE = 50;
        public static readonly int QRCODEFILE_SIZE = 255;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Every read or write of CACHE_TABLE in List, Get and ClearCachedData happens inside a
        /// lock on this object. Get calls List while already holding it, which works because C#
        /// monitor locks are reentrant on the same thread.
        /// </summary>
        private static object LOCK = new object();
        /// <summary>
        /// Every row keyed by SeqNum, guarded by LOCK; null means the next List call reloads it.
        /// </summary>
        private static Dictionary<int, Store> CACHE_TABLE = null;

        /// <summary>
        /// Snapshot of each column as last loaded or reset. Save compares every property against
        /// its twin here to decide which columns go into an UPDATE, so these fields must only be
        /// set where the database and the object are known to agree.
        /// </summary>
        private int _seqNum;
        private int _storeNumber;
        private string _storeName;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private string _county;
        private string _telephone;
        private string _fax;
        private string _modem;
        private string _taxMethod;
        private string _salesTaxBase;
        private double _salesTaxPerc;
        private double _useTaxPerc;
        private string _miscTaxBase;
        private double _miscTaxPerc;
        private string _payTaxWhen;
        private string _taxCode;
        private string _division;
        private bool _checkDuplicate;
        private bool _requireStyles;
        private string _mp2Site;
        private bool _inActive;
        private bool _writeOff;
        private string _invoicePrefix;
        private string _quotePrefix;
        private string _bidproPrefix;
        private string _xMemberNumber;
        private string _merID;
        private string _merUserName;
        private string _merPW;
        private string _qRCodeFile;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// A new object starts unsaved: SeqNum 0 makes ExistsInDatabase false, so Save inserts.
        /// Strings default to "" except QRCodeFile, which starts null to match its nullable read in
        /// Init. AddOnInit receives true here and false from the reader constructor, after the row
        /// has been read.
        /// </summary>
        public Store()
        {
            SeqNum = _seqNum = 0;
            StoreNumber = _storeNumber = 0;
            StoreName = _storeName = "";
            Address1 = _address1 = "";
            Address2 = _address2 = "";
            City = _city = "";
            State = _state = "";
            Zip = _zip = "";
            County = _county = "";
            Telephone = _telephone = "";
            Fax = _fax = "";
            Modem = _modem = "";
            TaxMethod = _taxMethod = "";
            SalesTaxBase = _salesTaxBase = "";
            SalesTaxPerc = _salesTaxPerc = 0;
            UseTaxPerc = _useTaxPerc = 0;
            MiscTaxBase = _miscTaxBase = "";
            MiscTaxPerc = _miscTaxPerc = 0;
            PayTaxWhen = _payTaxWhen = "";
            TaxCode = _taxCode = "";
            Division = _division = "";
            CheckDuplicate = _checkDuplicate = false;
            RequireStyles = _requireStyles = false;
            Mp2Site = _mp2Site = "";
            InActive = _inActive = false;
            WriteOff = _writeOff = false;
            InvoicePrefix = _invoicePrefix = "";
            QuotePrefix = _quotePrefix = "";
            BidproPrefix = _bidproPrefix = "";
            XMemberNumber = _xMemberNumber = "";
            MerID = _merID = "";
            MerUserName = _merUserName = "";
            MerPW = _merPW = "";
            QRCodeFile = _qRCodeFile = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Builds a store from the row the reader is currently on; callers must have called Read
        /// first. this() sets every default, then Init overwrites them all from the row. Query is
        /// the caller in this class.
        /// </summary>
        internal Store(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads ordinals 0 to 37 in the exact order of BASE_QUERY, so a column added there must be
        /// read here at the same position. Each value goes into both the property and its snapshot
        /// field, so after Init, and therefore after Refresh, Save finds no pending changes.
        /// GetInt32, GetString, GetDouble and GetByte throw on a NULL column, so those columns must
        /// hold values.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            StoreNumber = _storeNumber = rs.GetInt32(1);
            StoreName = _storeName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            County = _county = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Telephone = _telephone = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Fax = _fax = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Modem = _modem = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            TaxMethod = _taxMethod = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            SalesTaxBase = _salesTaxBase = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            SalesTaxPerc = _salesTaxPerc = rs.GetDouble(14);
            UseTaxPerc = _useTaxPerc = rs.GetDouble(15);
            MiscTaxBase = _miscTaxBase = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            MiscTaxPerc = _miscTaxPerc = rs.GetDouble(17);
            PayTaxWhen = _payTaxWhen = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            TaxCode = _taxCode = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            Division = _division = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            // The four flag columns (21, 22, 24, 25) are read as a byte and turned into bool
            // through ConvertType, with false as its second argument.
            CheckDuplicate = _checkDuplicate = Utilities.ConvertType<bool>(rs.GetByte(21), false);
            RequireStyles = _requireStyles = Utilities.ConvertType<bool>(rs.GetByte(22), false);
            Mp2Site = _mp2Site = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            InActive = _inActive = Utilities.ConvertType<bool>(rs.GetByte(24), false);
            WriteOff = _writeOff = Utilities.ConvertType<bool>(rs.GetByte(25), false);
            InvoicePrefix = _invoicePrefix = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            QuotePrefix = _quotePrefix = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            BidproPrefix = _bidproPrefix = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            XMemberNumber = _xMemberNumber = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            MerID = _merID = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            MerUserName = _merUserName = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            MerPW = _merPW = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            // QRCodeFile and the two audit dates are the only columns read through the nullable
            // helpers, so QRCodeFile can come back null while the other strings here cannot.
            QRCodeFile = _qRCodeFile = SqlHelper.GetNullableString(rs, 33);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 35);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 37);
        }

        /// <summary>
        /// SeqNum is the identity key: 0 means not yet saved. Save sets it from the insert
        /// identity, and Delete resets it to 0. Equals, GetHashCode, Refresh, Get and the cache
        /// dictionary all key on it.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// StoreNumber maps the [Store] column. It is the number shown to users and the one
        /// GetByStoreNumber, StoreDisplay and GetStoreCodeFromDisplay work with, separate from
        /// SeqNum.
        /// </summary>
        public int StoreNumber { get; set; }
        public string StoreName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string County { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Modem { get; set; }
        public string TaxMethod { get; set; }
        public string SalesTaxBase { get; set; }
        public double SalesTaxPerc { get; set; }
        public double UseTaxPerc { get; set; }
        public string MiscTaxBase { get; set; }
        public double MiscTaxPerc { get; set; }
        public string PayTaxWhen { get; set; }
        public string TaxCode { get; set; }
        public string Division { get; set; }
        public bool CheckDuplicate { get; set; }
        public bool RequireStyles { get; set; }
        public string Mp2Site { get; set; }
        public bool InActive { get; set; }
        public bool WriteOff { get; set; }
        public string InvoicePrefix { get; set; }
        public string QuotePrefix { get; set; }
        public string BidproPrefix { get; set; }
        public string XMemberNumber { get; set; }
        public string MerID { get; set; }
        public string MerUserName { get; set; }
        public string MerPW { get; set; }
        public string QRCodeFile { get; set; }
        /// <summary>
        /// The audit values have internal setters and are not in Save's INSERT or UPDATE, so they
        /// only take values read from the row by Init. LastChangedDateTime also forms part of the
        /// WHERE clause of Save's UPDATE.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Decided from SeqNum alone, without a query, so a store deleted by another process still
        /// counts as existing here until this object learns otherwise.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text: SeqNum 42 gives "42", and an unsaved store gives "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed here from ExistsInDatabase, before PreSave runs, and it is
            // also what the validator is given below.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command carries the whole save. Every parameter below is added to it, and it
                // is disposed when the using block ends, whether or not the write succeeded.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave gets the same response list before validation. The write below only
                    // happens if ores reports no error by then, whether that error came from
                    // PreSave or from the validator.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // set gathers one ",[Col]=@Col" piece per changed column, each with a
                            // leading comma that Substring(1) strips below. If only City and Zip
                            // differ from their snapshots, set is ",[City]=@City,[Zip]=@Zip" and
                            // the statement sets "[City]=@City,[Zip]=@Zip". String != compares
                            // content, so assigning equal text back counts as no change.
                            string set = "";
                            if (StoreNumber != _storeNumber) { set += ",[Store]=@Store"; SqlHelper.AddWithValue(cmd, "@Store", StoreNumber); }
                            if (StoreName != _storeName) { set += ",[StoreName]=@StoreName"; SqlHelper.AddWithValue(cmd, "@StoreName", SqlDbType.VarChar, STORENAME_SIZE, EvalSqlString(false, true, StoreName)); }
                            if (Address1 != _address1) { set += ",[Address1]=@Address1"; SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1)); }
                            if (Address2 != _address2) { set += ",[Address2]=@Address2"; SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2)); }
                            if (City != _city) { set += ",[City]=@City"; SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City)); }
                            if (State != _state) { set += ",[State]=@State"; SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State)); }
                            if (Zip != _zip) { set += ",[Zip]=@Zip"; SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip)); }
                            if (County != _county) { set += ",[County]=@County"; SqlHelper.AddWithValue(cmd, "@County", SqlDbType.VarChar, COUNTY_SIZE, EvalSqlString(false, true, County)); }
                            if (Telephone != _telephone) { set += ",[Telephone]=@Telephone"; SqlHelper.AddWithValue(cmd, "@Telephone", SqlDbType.VarChar, TELEPHONE_SIZE, EvalSqlString(false, true, Telephone)); }
                            if (Fax != _fax) { set += ",[Fax]=@Fax"; SqlHelper.AddWithValue(cmd, "@Fax", SqlDbType.VarChar, FAX_SIZE, EvalSqlString(false, true, Fax)); }
                            if (Modem != _modem) { set += ",[Modem]=@Modem"; SqlHelper.AddWithValue(cmd, "@Modem", SqlDbType.VarChar, MODEM_SIZE, EvalSqlString(false, true, Modem)); }
                            if (TaxMethod != _taxMethod) { set += ",[TaxMethod]=@TaxMethod"; SqlHelper.AddWithValue(cmd, "@TaxMethod", SqlDbType.VarChar, TAXMETHOD_SIZE, EvalSqlString(false, true, TaxMethod)); }
                            if (SalesTaxBase != _salesTaxBase) { set += ",[SalesTaxBase]=@SalesTaxBase"; SqlHelper.AddWithValue(cmd, "@SalesTaxBase", SqlDbType.VarChar, SALESTAXBASE_SIZE, EvalSqlString(false, true, SalesTaxBase)); }
                            // The percent columns are compared as doubles with exact inequality.
                            // Setting SalesTaxPerc back to the 7.5 that was loaded adds nothing,
                            // while any differing value, however small the difference, adds the
                            // column.
                            if (SalesTaxPerc != _salesTaxPerc) { set += ",[SalesTaxPerc]=@SalesTaxPerc"; SqlHelper.AddWithValue(cmd, "@SalesTaxPerc", SalesTaxPerc); }
                            if (UseTaxPerc != _useTaxPerc) { set += ",[UseTaxPerc]=@UseTaxPerc"; SqlHelper.AddWithValue(cmd, "@UseTaxPerc", UseTaxPerc); }
                            if (MiscTaxBase != _miscTaxBase) { set += ",[MiscTaxBase]=@MiscTaxBase"; SqlHelper.AddWithValue(cmd, "@MiscTaxBase", SqlDbType.VarChar, MISCTAXBASE_SIZE, EvalSqlString(false, true, MiscTaxBase)); }
                            if (MiscTaxPerc != _miscTaxPerc) { set += ",[MiscTaxPerc]=@MiscTaxPerc"; SqlHelper.AddWithValue(cmd, "@MiscTaxPerc", MiscTaxPerc); }
                            if (PayTaxWhen != _payTaxWhen) { set += ",[PayTaxWhen]=@PayTaxWhen"; SqlHelper.AddWithValue(cmd, "@PayTaxWhen", SqlDbType.VarChar, PAYTAXWHEN_SIZE, EvalSqlString(false, true, PayTaxWhen)); }
                            if (TaxCode != _taxCode) { set += ",[TaxCode]=@TaxCode"; SqlHelper.AddWithValue(cmd, "@TaxCode", SqlDbType.VarChar, TAXCODE_SIZE, EvalSqlString(false, true, TaxCode)); }
                            if (Division != _division) { set += ",[Division]=@Division"; SqlHelper.AddWithValue(cmd, "@Division", SqlDbType.VarChar, DIVISION_SIZE, EvalSqlString(false, true, Division)); }
                            if (CheckDuplicate != _checkDuplicate) { set += ",[CheckDuplicate]=@CheckDuplicate"; SqlHelper.AddWithValue(cmd, "@CheckDuplicate", CheckDuplicate); }
                            if (RequireStyles != _requireStyles) { set += ",[RequireStyles]=@RequireStyles"; SqlHelper.AddWithValue(cmd, "@RequireStyles", RequireStyles); }
                            if (Mp2Site != _mp2Site) { set += ",[Mp2Site]=@Mp2Site"; SqlHelper.AddWithValue(cmd, "@Mp2Site", SqlDbType.VarChar, MP2SITE_SIZE, EvalSqlString(false, true, Mp2Site)); }
                            if (InActive != _inActive) { set += ",[InActive]=@InActive"; SqlHelper.AddWithValue(cmd, "@InActive", InActive); }
                            if (WriteOff != _writeOff) { set += ",[WriteOff]=@WriteOff"; SqlHelper.AddWithValue(cmd, "@WriteOff", WriteOff); }
                            if (InvoicePrefix != _invoicePrefix) { set += ",[InvoicePrefix]=@InvoicePrefix"; SqlHelper.AddWithValue(cmd, "@InvoicePrefix", SqlDbType.VarChar, INVOICEPREFIX_SIZE, EvalSqlString(false, true, InvoicePrefix)); }
                            if (QuotePrefix != _quotePrefix) { set += ",[QuotePrefix]=@QuotePrefix"; SqlHelper.AddWithValue(cmd, "@QuotePrefix", SqlDbType.VarChar, QUOTEPREFIX_SIZE, EvalSqlString(false, true, QuotePrefix)); }
                            if (BidproPrefix != _bidproPrefix) { set += ",[BidproPrefix]=@BidproPrefix"; SqlHelper.AddWithValue(cmd, "@BidproPrefix", SqlDbType.VarChar, BIDPROPREFIX_SIZE, EvalSqlString(false, true, BidproPrefix)); }
                            if (XMemberNumber != _xMemberNumber) { set += ",[XMemberNumber]=@XMemberNumber"; SqlHelper.AddWithValue(cmd, "@XMemberNumber", SqlDbType.VarChar, XMEMBERNUMBER_SIZE, EvalSqlString(false, true, XMemberNumber)); }
                            // The three Mer columns pass false as the second EvalSqlString
                            // argument, where the columns above pass true, and QRCodeFile alone
                            // passes true as the first. The INSERT branch uses the same arguments
                            // per column, so keep both branches in step.
                            if (MerID != _merID) { set += ",[MerID]=@MerID"; SqlHelper.AddWithValue(cmd, "@MerID", SqlDbType.VarChar, MERID_SIZE, EvalSqlString(false, false, MerID)); }
                            if (MerUserName != _merUserName) { set += ",[MerUserName]=@MerUserName"; SqlHelper.AddWithValue(cmd, "@MerUserName", SqlDbType.VarChar, MERUSERNAME_SIZE, EvalSqlString(false, false, MerUserName)); }
                            if (MerPW != _merPW) { set += ",[MerPW]=@MerPW"; SqlHelper.AddWithValue(cmd, "@MerPW", SqlDbType.VarChar, MERPW_SIZE, EvalSqlString(false, false, MerPW)); }
                            if (QRCodeFile != _qRCodeFile) { set += ",[QRCodeFile]=@QRCodeFile"; SqlHelper.AddWithValue(cmd, "@QRCodeFile", SqlDbType.VarChar, QRCODEFILE_SIZE, EvalSqlString(true, false, QRCodeFile)); }
                            // When no property differs, no command is sent and res stays null.
                            // Nothing is then added to ores and Refresh is skipped, but PostSave
                            // still runs.
                            if (set.Length > 0)
                            {
                                // The row must match both SeqNum and the LastChangedDateTime this
                                // object holds from its last load. A null value needs IS NULL,
                                // because "= NULL" never matches in SQL. If the stored
                                // LastChangedDateTime has changed since the load, no row matches.
                                cmd.CommandText = "UPDATE [dbo].[Store] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    // This parameter is added only in the case that uses
                                    // "=@LastChangedDateTime", so the parameter list matches
                                    // whichever WHERE form was built above.
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The INSERT lists every column except SeqNum and the four audit
                            // columns. SeqNum comes back as the identity, and whatever the
                            // database stores in the audit columns is read back by the Refresh
                            // call below.
                            cmd.CommandText = "INSERT INTO [dbo].[Store] ([Store],[StoreName],[Address1],[Address2],[City],[State],[Zip],[County],[Telephone],[Fax],[Modem],[TaxMethod],[SalesTaxBase],[SalesTaxPerc],[UseTaxPerc],[MiscTaxBase],[MiscTaxPerc],[PayTaxWhen],[TaxCode],[Division],[CheckDuplicate],[RequireStyles],[Mp2Site],[InActive],[WriteOff],[InvoicePrefix],[QuotePrefix],[BidproPrefix],[XMemberNumber],[MerID],[MerUserName],[MerPW],[QRCodeFile]) VALUES (@Store,@StoreName,@Address1,@Address2,@City,@State,@Zip,@County,@Telephone,@Fax,@Modem,@TaxMethod,@SalesTaxBase,@SalesTaxPerc,@UseTaxPerc,@MiscTaxBase,@MiscTaxPerc,@PayTaxWhen,@TaxCode,@Division,@CheckDuplicate,@RequireStyles,@Mp2Site,@InActive,@WriteOff,@InvoicePrefix,@QuotePrefix,@BidproPrefix,@XMemberNumber,@MerID,@MerUserName,@MerPW,@QRCodeFile)";
                            SqlHelper.AddWithValue(cmd, "@Store", StoreNumber);
                            SqlHelper.AddWithValue(cmd, "@StoreName", SqlDbType.VarChar, STORENAME_SIZE, EvalSqlString(false, true, StoreName));
                            SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(cmd, "@County", SqlDbType.VarChar, COUNTY_SIZE, EvalSqlString(false, true, County));
                            SqlHelper.AddWithValue(cmd, "@Telephone", SqlDbType.VarChar, TELEPHONE_SIZE, EvalSqlString(false, true, Telephone));
                            SqlHelper.AddWithValue(cmd, "@Fax", SqlDbType.VarChar, FAX_SIZE, EvalSqlString(false, true, Fax));
                            SqlHelper.AddWithValue(cmd, "@Modem", SqlDbType.VarChar, MODEM_SIZE, EvalSqlString(false, true, Modem));
                            SqlHelper.AddWithValue(cmd, "@TaxMethod", SqlDbType.VarChar, TAXMETHOD_SIZE, EvalSqlString(false, true, TaxMethod));
                            SqlHelper.AddWithValue(cmd, "@SalesTaxBase", SqlDbType.VarChar, SALESTAXBASE_SIZE, EvalSqlString(false, true, SalesTaxBase));
                            SqlHelper.AddWithValue(cmd, "@SalesTaxPerc", SalesTaxPerc);
                            SqlHelper.AddWithValue(cmd, "@UseTaxPerc", UseTaxPerc);
                            SqlHelper.AddWithValue(cmd, "@MiscTaxBase", SqlDbType.VarChar, MISCTAXBASE_SIZE, EvalSqlString(false, true, MiscTaxBase));
                            SqlHelper.AddWithValue(cmd, "@MiscTaxPerc", MiscTaxPerc);
                            SqlHelper.AddWithValue(cmd, "@PayTaxWhen", SqlDbType.VarChar, PAYTAXWHEN_SIZE, EvalSqlString(false, true, PayTaxWhen));
                            SqlHelper.AddWithValue(cmd, "@TaxCode", SqlDbType.VarChar, TAXCODE_SIZE, EvalSqlString(false, true, TaxCode));
                            SqlHelper.AddWithValue(cmd, "@Division", SqlDbType.VarChar, DIVISION_SIZE, EvalSqlString(false, true, Division));
                            SqlHelper.AddWithValue(cmd, "@CheckDuplicate", CheckDuplicate);
                            SqlHelper.AddWithValue(cmd, "@RequireStyles", RequireStyles);
                            SqlHelper.AddWithValue(cmd, "@Mp2Site", SqlDbType.VarChar, MP2SITE_SIZE, EvalSqlString(false, true, Mp2Site));
                            SqlHelper.AddWithValue(cmd, "@InActive", InActive);
                            SqlHelper.AddWithValue(cmd, "@WriteOff", WriteOff);
                            SqlHelper.AddWithValue(cmd, "@InvoicePrefix", SqlDbType.VarChar, INVOICEPREFIX_SIZE, EvalSqlString(false, true, InvoicePrefix));
                            SqlHelper.AddWithValue(cmd, "@QuotePrefix", SqlDbType.VarChar, QUOTEPREFIX_SIZE, EvalSqlString(false, true, QuotePrefix));
                            SqlHelper.AddWithValue(cmd, "@BidproPrefix", SqlDbType.VarChar, BIDPROPREFIX_SIZE, EvalSqlString(false, true, BidproPrefix));
                            SqlHelper.AddWithValue(cmd, "@XMemberNumber", SqlDbType.VarChar, XMEMBERNUMBER_SIZE, EvalSqlString(false, true, XMemberNumber));
                            SqlHelper.AddWithValue(cmd, "@MerID", SqlDbType.VarChar, MERID_SIZE, EvalSqlString(false, false, MerID));
                            SqlHelper.AddWithValue(cmd, "@MerUserName", SqlDbType.VarChar, MERUSERNAME_SIZE, EvalSqlString(false, false, MerUserName));
                            SqlHelper.AddWithValue(cmd, "@MerPW", SqlDbType.VarChar, MERPW_SIZE, EvalSqlString(false, false, MerPW));
                            SqlHelper.AddWithValue(cmd, "@QRCodeFile", SqlDbType.VarChar, QRCODEFILE_SIZE, EvalSqlString(true, false, QRCodeFile));
                            // The identity goes into SeqNum only on success. That makes
                            // ExistsInDatabase true and lets Refresh find the new row; after a
                            // failed insert the object stays unsaved.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                SeqNum = res.Identity;
                            }
                        }
                        // res is null only on the update path when nothing changed. On both write
                        // paths it is non-null, even when the write reported an error.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh reloads the row, so the snapshot fields, audit values
                                // and LastChangedDateTime match what is stored, and the next
                                // UPDATE compares against them. ClearCachedData then drops the
                                // whole cache, so the next List call rebuilds it from the
                                // database.
                                Refresh();
                                ClearCachedData();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Connection or SQL exceptions end up here. They are logged and added to ores
                // under "Save"; if the exception comes before PostSave, PostSave does not run.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads this object by its SeqNum through Init and returns true only when a row was
        /// read. When no row matches, for example with SeqNum 0, it returns false and leaves every
        /// field as it was. An exception is logged and also gives false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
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
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Cached rows, reloaded when the table's newest LastChangedDateTime passes the cached one.
        /// The cached objects themselves are returned, not copies.
        /// </summary>
        public static List<Store> List(bool activeOnly = true)
        {
            // The lock covers the staleness check, the rebuild and the filtering, so two threads
            // never rebuild at once or read a half-filled dictionary.
            lock (LOCK)
            {
                // Rebuilds when there is no cache yet, or when NeedToRefreshStaticList, given the
                // table name and every cached LastChangedDateTime, returns true.
                if (CACHE_TABLE == null || NeedToRefreshStaticList(TABLE, CACHE_TABLE.Values.Select(m => m.LastChangedDateTime).ToList()))
                {
                    // A fresh dictionary replaces the old one. If Query fails, it returns an empty
                    // list and the cache is left empty rather than null. The indexer assignment
                    // below keeps the last row for a repeated SeqNum instead of throwing.
                    CACHE_TABLE = new Dictionary<int, Store>();
                    foreach (Store m in Query(BASE_QUERY + "ORDER BY [Store]"))
                    {
                        CACHE_TABLE[m.SeqNum] = m;
                    }
                }
                // With activeOnly true, stores with InActive set are dropped; with false, all of
                // them come back. ToList builds a new list on each call, so callers may add or
                // remove entries without altering the cache.
                return CACHE_TABLE.Values.Where(m => !activeOnly || !m.InActive).ToList();
            }
        }

        /// <summary>
        /// List(false) makes sure the cache is loaded, inactive stores included, before the key
        /// lookup. A SeqNum that is not cached returns null, because TryGetValue sets res to its
        /// default when the key is missing.
        /// </summary>
        public static Store Get(int seqNum)
        {
            Store res;
            lock (LOCK)
            {
                List(false);
                CACHE_TABLE.TryGetValue(seqNum, out res);
            }
            return res;
        }

        /// <summary>
        /// Setting the dictionary to null makes the next List or Get rebuild it from the database.
        /// Store objects that callers already hold from the old cache are not touched.
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<Store> Query(string sql, params object[] values)
        {
            // The values become parameters @P0, @P1 and so on, in order; List is the only caller
            // and passes none. Each row read becomes a new Store through the reader constructor.
            List<Store> list = new List<Store>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new Store(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Validation runs unless skipped, and a validation error stops the delete. PostDelete runs
        /// after the result is added, whether or not the delete succeeded. On failure the object
        /// keeps its key and stays a saved row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Store] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                            // The other properties and their snapshot fields keep their loaded
                            // values, so a later Save inserts that same data under a new SeqNum.
                            // Clearing the cache makes lists stop showing the deleted store.
                            ClearCachedData();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }

        /// <summary>
        /// The store code as shown in lists: "[007]" when stores go by number, otherwise the number as
        /// a character, as in ["A"].
        /// </summary>
        public string StoreDisplay
        {
            // With StoreByNumber set in the configuration, StoreNumber is padded to three digits,
            // so 7 gives "[007]" and 1234 gives "[1234]". Otherwise the number is cast to a char,
            // so 65 gives ["A"]. GetStoreCodeFromDisplay reads both forms back.
            get { return DbLogon.SystemConfiguration.OrderEntry.StoreByNumber ? "[" + StoreNumber.ToString("000") + "]" : "[\"" + (char)StoreNumber + "\"]"; }
        }

        /// <summary>
        /// The store code followed by the store name, as in "[007] Main Street".
        /// </summary>
        public string StoreDisplayExtended
        {
            get { return StoreDisplay + " " + StoreName; }
        }

        /// <summary>
        /// Null when no store has this number, inactive ones included.
        /// </summary>
        public static Store GetByStoreNumber(int storeNumber)
        {
            // Searches the cached stores, inactive ones included, and returns the first whose
            // StoreNumber matches. It can trigger a cache rebuild through List.
            return List(false).FirstOrDefault(s => s.StoreNumber == storeNumber);
        }

        /// <summary>
        /// Whether a store with this number exists, inactive ones included.
        /// </summary>
        public static bool ValidateStore(int storeNumber)
        {
            return GetByStoreNumber(storeNumber) != null;
        }

        /// <summary>
        /// The numbers of all stores, inactive ones included.
        /// </summary>
        public static List<int> ListStoreCode()
        {
            return List(false).Select(s => s.StoreNumber).ToList();
        }

        /// <summary>
        /// The code and name of the store with this number (see StoreDisplayExtended); an empty string
        /// when there is none.
        /// </summary>
        public static string GetStoreDisplay(int storeNumber)
        {
            Store store = GetByStoreNumber(storeNumber);
            return store != null ? store.StoreDisplayExtended : "";
        }

        /// <summary>
        /// The store number in a display text such as "[007] Name" or ["A"] Name; 0 when the text holds
        /// none.
        /// </summary>
        public static int GetStoreCodeFromDisplay(string display)
        {
            // The result stays 0 unless one of the two branches below finds a code. A null display
            // is treated as empty text and so gives 0.
            int result = 0;
            string code = display ?? "";
            // Only the first '[' and the first ']' are used. When either is missing or ']' comes
            // first, the whole trimmed text is parsed instead: "12" gives 12, while "x]y[" fails
            // the parse and gives 0.
            int open = code.IndexOf('[');
            int close = code.IndexOf(']');
            if (open > -1 && close > open)
            {
                code = code.Substring(open + 1, close - open - 1);
            }
            code = code.Trim();
            // A three-character quoted code gives the char's numeric value. For example, ["A"]
            // Main reduces to "A" in quotes and gives 65, which reverses StoreDisplay's character
            // form.
            if (code.Length == 3 && code[0] == '"' && code[2] == '"')
            {
                result = code[1];
            }
            else if (!int.TryParse(code, out result))
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Active stores by number, with their display text.
        /// </summary>
        public static Dictionary<int, string> GetActiveStoresDct()
        {
            // ToDictionary throws ArgumentException if two active stores share a StoreNumber; that
            // exception is not caught here.
            return List(true).ToDictionary(s => s.StoreNumber, s => s.StoreDisplayExtended);
        }

        /// <summary>
        /// Stores marked as write-off stores, by number; month-end close leaves their transactions out.
        /// </summary>
        public static Dictionary<int, int> GetWriteOffStores()
        {
            // Inactive stores are included. Each number maps to itself, so callers can test
            // membership with ContainsKey. A repeated StoreNumber among write-off stores makes
            // ToDictionary throw.
            return List(false).Where(s => s.WriteOff).ToDictionary(s => s.StoreNumber, s => s.StoreNumber);
        }

        /// <summary>
        /// The sales tax percent of the default store, used as the GST rate where no store is given;
        /// 0 when the default store is missing.
        /// </summary>
        public static double GetGstTaxRate()
        {
            // The default store number comes from the OrderEntry configuration. The lookup
            // includes inactive stores, so an inactive default store still supplies its rate.
            Store store = GetByStoreNumber(DbLogon.SystemConfiguration.OrderEntry.DefaultStore);
            return store != null ? store.SalesTaxPerc : 0;
        }

        /// <summary>
        /// Returns the same text for every store. DefaultFriendlyIdentity or StoreDisplayExtended
        /// identify a particular store.
        /// </summary>
        public override string ToString()
        {
            return "Store";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals boxes both ints and compares their values, so two objects
            // loaded separately for the same row compare equal.
            return obj is Store && Equals(((Store)obj).SeqNum, SeqNum);
        }

        /// <summary>
        /// The hash follows SeqNum, which Save changes from 0 to the new key and Delete resets to
        /// 0. A Store held in a HashSet, or used as a dictionary key, across either call will no
        /// longer be found by that lookup.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[Store].[SeqNum]," + //0
            "[Store].[Store]," + //1
            "[Store].[StoreName]," + //2
            "[Store].[Address1]," + //3
            "[Store].[Address2]," + //4
            "[Store].[City]," + //5
            "[Store].[State]," + //6
            "[Store].[Zip]," + //7
            "[Store].[County]," + //8
            "[Store].[Telephone]," + //9
            "[Store].[Fax]," + //10
            "[Store].[Modem]," + //11
            "[Store].[TaxMethod]," + //12
            "[Store].[SalesTaxBase]," + //13
            "[Store].[SalesTaxPerc]," + //14
            "[Store].[UseTaxPerc]," + //15
            "[Store].[MiscTaxBase]," + //16
            "[Store].[MiscTaxPerc]," + //17
            "[Store].[PayTaxWhen]," + //18
            "[Store].[TaxCode]," + //19
            "[Store].[Division]," + //20
            "[Store].[CheckDuplicate]," + //21
            "[Store].[RequireStyles]," + //22
            "[Store].[Mp2Site]," + //23
            "[Store].[InActive]," + //24
            "[Store].[WriteOff]," + //25
            "[Store].[InvoicePrefix]," + //26
            "[Store].[QuotePrefix]," + //27
            "[Store].[BidproPrefix]," + //28
            "[Store].[XMemberNumber]," + //29
            "[Store].[MerID]," + //30
            "[Store].[MerUserName]," + //31
            "[Store].[MerPW]," + //32
            "[Store].[QRCodeFile]," + //33
            "[Store].[InsertedBy]," + //34
            "[Store].[InsertedDateTime]," + //35
            "[Store].[LastChangedBy]," + //36
            "[Store].[LastChangedDateTime] " + //37
            "FROM [dbo].[Store] WITH(NOLOCK) ";
    }
}
