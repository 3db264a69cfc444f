/*
 * Maps one row of the [dbo].[ECMaster_Store] table to an object. The public properties hold the
 * current values, and the private underscore fields hold the values last loaded or copied in. Rows
 * arrive through BASE_QUERY and Init, by way of Get or Refresh, which fill each property and its
 * cached field together. Save compares each property with its cached field and builds an UPDATE of
 * only the changed columns, guarded by SeqNum and LastChangedDateTime. When SeqNum is zero it
 * builds a full INSERT instead, and after a successful write it calls Refresh to reload the row
 * and reset the cache. Delete removes the row by SeqNum and clears the key and audit values, so
 * the object reads as unsaved again.
 */
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace Zenlavo.Model.Common {
    /// <summary>
    /// Derives from AbstractModel and supplies its overrides: ExistsInDatabase, IsInsert, the
    /// friendly name and identity, Save, Refresh and Delete. It calls the hooks AddOnInit, PreSave,
    /// PostSave, PostDelete and GetDataValidator at fixed points, described on each method below.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ECMaster_Store : AbstractModel {

        /// <summary>
        /// One NLog logger for the class, named by the full type name. The catch blocks in Save,
        /// Refresh, both Get overloads and Delete each log the exception here before turning it
        /// into a return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ECMaster_Store).FullName);

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName. The SQL in BASE_QUERY, Save and Delete
        /// spells [dbo].[ECMaster_Store] out literally instead of using this field, so renaming the
        /// table means editing those strings as well.
        /// </summary>
        public static readonly string TABLE = "ECMaster_Store";

        /// <summary>
        /// Column names as plain strings, one per column selected by BASE_QUERY. They match the
        /// bracketed names in the SELECT, UPDATE and INSERT text, which are also written out
        /// literally, so a column rename has to be made in both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ECPrimaryID = "ECPrimaryID";
        public static readonly string CN_UseTaxPerc = "UseTaxPerc";
        public static readonly string CN_SalesTaxPerc = "SalesTaxPerc";
        public static readonly string CN_MiscTaxPerc = "MiscTaxPerc";
        public static readonly string CN_TaxMethod = "TaxMethod";
        public static readonly string CN_SalesTaxBase = "SalesTaxBase";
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
        public static readonly string CN_MiscTaxBase = "MiscTaxBase";
        public static readonly string CN_PayTaxWhen = "PayTaxWhen";
        public static readonly string CN_Division = "Division";
        public static readonly string CN_CheckDuplicate = "CheckDuplicate";
        public static readonly string CN_RequireStyles = "RequireStyles";
        public static readonly string CN_Mp2Site = "Mp2Site";
        public static readonly string CN_STORE = "STORE";
        public static readonly string CN_InActive = "InActive";
        public static readonly string CN_InvoicePrefix = "InvoicePrefix";
        public static readonly string CN_QuotePrefix = "QuotePrefix";
        public static readonly string CN_BidproPrefix = "BidproPrefix";
        public static readonly string CN_XMemberNumber = "XMemberNumber";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_TaxCode = "TaxCode";

        /// <summary>
        /// Parameter sizes passed to SqlHelper.AddWithValue for the VarChar columns, in both the
        /// UPDATE and the INSERT branch of Save; for example State goes out as VarChar with size 5.
        /// The one-character columns TaxMethod, SalesTaxBase, MiscTaxBase, PayTaxWhen and TaxCode
        /// use SqlDbType.Char with a literal 1 instead of a constant from this list.
        /// </summary>
        public static readonly int ECPRIMARYID_SIZE = 13;
        public static readonly int STORENAME_SIZE = 80;
        public static readonly int ADDRESS1_SIZE = 31;
        public static readonly int ADDRESS2_SIZE = 31;
        public static readonly int CITY_SIZE = 31;
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 11;
        public static readonly int COUNTY_SIZE = 31;
        public static readonly int TELEPHONE_SIZE = 13;
        public static readonly int FAX_SIZE = 13;
        public static readonly int MODEM_SIZE = 13;
        public static readonly int DIVISION_SIZE = 6;
        public static readonly int MP2SITE_SIZE = 3;
        public static readonly int INVOICEPREFIX_SIZE = 2;
        public static readonly int QUOTEPREFIX_SIZE = 2;
        public static readonly int BIDPROPREFIX_SIZE = 2;
        public static readonly int XMEMBERNUMBER_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The underscore fields are the cached copy of each column as last loaded or copied in.
        /// Save compares each property with its field to decide which columns go into the UPDATE,
        /// and ResetFromCached copies the fields back over the properties. Only the constructors,
        /// Init and Delete write these fields; Merge and ordinary property setters leave them
        /// alone.
        /// </summary>
        private int _seqNum;
        private string _eCPrimaryID;
        private double _useTaxPerc;
        private double _salesTaxPerc;
        private double _miscTaxPerc;
        private string _taxMethod;
        private string _salesTaxBase;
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
        private string _miscTaxBase;
        private string _payTaxWhen;
        private string _division;
        private bool _checkDuplicate;
        private bool _requireStyles;
        private string _mp2Site;
        private int _sTORE;
        private bool _inActive;
        private string _invoicePrefix;
        private string _quotePrefix;
        private string _bidproPrefix;
        private string _xMemberNumber;
        private string _insertedBy;
        /// <summary>
        /// Nullable so that a missing date can be held; a blank object starts with null here and in
        /// the matching property.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// This field is only read back by ResetFromCached. The concurrency guard in Save uses the
        /// LastChangedDateTime property, not this cached copy.
        /// </summary>
        private DateTime? _lastChangedDateTime;
        private string _taxCode;

        #region Constructors
        /// <summary>
        /// Reset all internal structures for a 'new', 'blank' item
        /// </summary>
        public ECMaster_Store() {
            // Each line sets the property and its cached field to the same blank value, so a new
            // object shows no pending differences. SeqNum 0 makes ExistsInDatabase false, which
            // sends the first Save down the INSERT path.
            SeqNum = _seqNum = 0;
            ECPrimaryID = _eCPrimaryID = "";
            UseTaxPerc = _useTaxPerc = 0;
            SalesTaxPerc = _salesTaxPerc = 0;
            MiscTaxPerc = _miscTaxPerc = 0;
            TaxMethod = _taxMethod = "";
            SalesTaxBase = _salesTaxBase = "";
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
            MiscTaxBase = _miscTaxBase = "";
            PayTaxWhen = _payTaxWhen = "";
            Division = _division = "";
            CheckDuplicate = _checkDuplicate = false;
            RequireStyles = _requireStyles = false;
            Mp2Site = _mp2Site = "";
            STORE = _sTORE = 0;
            InActive = _inActive = false;
            InvoicePrefix = _invoicePrefix = "";
            QuotePrefix = _quotePrefix = "";
            BidproPrefix = _bidproPrefix = "";
            XMemberNumber = _xMemberNumber = "";
            InsertedBy = _insertedBy = "";
            // The audit dates start null. If such an object ever reaches Save's UPDATE branch, the
            // guard uses [LastChangedDateTime] IS NULL until a reload supplies a real value.
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            TaxCode = _taxCode = "";
            // Only this parameterless constructor passes true to AddOnInit, and the other
            // constructors run it first through this(). The copy constructor, the reader
            // constructor and Merge call AddOnInit again with false after filling in data.
            AddOnInit(true);
        }
        /// <summary>
        /// Clone an object, the clearPrimaryKey setting is used to clear out the SeqNum for saving as new objects 
        /// </summary>
        /// <param name="ecmaster_store">Object to be cloned</param>
        /// <param name="clearPrimaryKey">Clears the SeqNum</param>
        public ECMaster_Store(ECMaster_Store ecmaster_store, bool clearPrimaryKey = true) : this() {
            // A null source leaves the blank object built by this(), and for that case
            // AddOnInit(false) is never called.
            if (ecmaster_store != null) {
                // With the default clearPrimaryKey true, SeqNum stays 0, so the copy saves as a
                // new row. Passing false keeps the source's key, so saving the copy updates the
                // same row.
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = ecmaster_store.SeqNum;
                }
                // Both property and cached field take the source's current property value, not the
                // source's cached one. If the source had unsaved edits, the copy treats them as
                // its baseline, so a copy that kept the key sends no UPDATE for those edits.
                ECPrimaryID = _eCPrimaryID = ecmaster_store.ECPrimaryID;
                UseTaxPerc = _useTaxPerc = ecmaster_store.UseTaxPerc;
                SalesTaxPerc = _salesTaxPerc = ecmaster_store.SalesTaxPerc;
                MiscTaxPerc = _miscTaxPerc = ecmaster_store.MiscTaxPerc;
                TaxMethod = _taxMethod = ecmaster_store.TaxMethod;
                SalesTaxBase = _salesTaxBase = ecmaster_store.SalesTaxBase;
                StoreName = _storeName = ecmaster_store.StoreName;
                Address1 = _address1 = ecmaster_store.Address1;
                Address2 = _address2 = ecmaster_store.Address2;
                City = _city = ecmaster_store.City;
                State = _state = ecmaster_store.State;
                Zip = _zip = ecmaster_store.Zip;
                County = _county = ecmaster_store.County;
                Telephone = _telephone = ecmaster_store.Telephone;
                Fax = _fax = ecmaster_store.Fax;
                Modem = _modem = ecmaster_store.Modem;
                MiscTaxBase = _miscTaxBase = ecmaster_store.MiscTaxBase;
                PayTaxWhen = _payTaxWhen = ecmaster_store.PayTaxWhen;
                Division = _division = ecmaster_store.Division;
                CheckDuplicate = _checkDuplicate = ecmaster_store.CheckDuplicate;
                RequireStyles = _requireStyles = ecmaster_store.RequireStyles;
                Mp2Site = _mp2Site = ecmaster_store.Mp2Site;
                STORE = _sTORE = ecmaster_store.STORE;
                InActive = _inActive = ecmaster_store.InActive;
                InvoicePrefix = _invoicePrefix = ecmaster_store.InvoicePrefix;
                QuotePrefix = _quotePrefix = ecmaster_store.QuotePrefix;
                BidproPrefix = _bidproPrefix = ecmaster_store.BidproPrefix;
                XMemberNumber = _xMemberNumber = ecmaster_store.XMemberNumber;
                // The audit values are copied too, but Save's INSERT does not write them. A copy
                // saved as new therefore ends up with whatever Refresh reads back from the
                // inserted row.
                InsertedBy = _insertedBy = ecmaster_store.InsertedBy;
                InsertedDateTime = _insertedDateTime = ecmaster_store.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ecmaster_store.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ecmaster_store.LastChangedDateTime;
                TaxCode = _taxCode = ecmaster_store.TaxCode;
                AddOnInit(false);
            }
        }
        #endregion // #region Constructors
        #region Query
        /// <summary>
        /// Base query for store items
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ECMaster_Store].[SeqNum],[ECMaster_Store].[ECPrimaryID],[ECMaster_Store].[UseTaxPerc],[ECMaster_Store].[SalesTaxPerc],[ECMaster_Store].[MiscTaxPerc],[ECMaster_Store].[TaxMethod],[ECMaster_Store].[SalesTaxBase],[ECMaster_Store].[StoreName],[ECMaster_Store].[Address1],[ECMaster_Store].[Address2],[ECMaster_Store].[City],[ECMaster_Store].[State],[ECMaster_Store].[Zip],[ECMaster_Store].[County],[ECMaster_Store].[Telephone],[ECMaster_Store].[Fax],[ECMaster_Store].[Modem],[ECMaster_Store].[MiscTaxBase],[ECMaster_Store].[PayTaxWhen],[ECMaster_Store].[Division],[ECMaster_Store].[CheckDuplicate],[ECMaster_Store].[RequireStyles],[ECMaster_Store].[Mp2Site],[ECMaster_Store].[STORE],[ECMaster_Store].[InActive],[ECMaster_Store].[InvoicePrefix],[ECMaster_Store].[QuotePrefix],[ECMaster_Store].[BidproPrefix],[ECMaster_Store].[XMemberNumber],[ECMaster_Store].[InsertedBy],[ECMaster_Store].[InsertedDateTime],[ECMaster_Store].[LastChangedBy],[ECMaster_Store].[LastChangedDateTime],[ECMaster_Store].[TaxCode] FROM [dbo].[ECMaster_Store] WITH(NOLOCK) ";

        /// <summary>
        /// Initialization for data queries
        /// </summary>
        /// <param name="rs">Open datareader</param>
        internal ECMaster_Store(SqlDataReader rs): this() {
            // The reader must be positioned on a row whose columns follow BASE_QUERY's order, as
            // Get does after rs.Read(), because Init reads by ordinal and not by name.
            // AddOnInit(false) runs only after all values are in place.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Extract data from the supplied SqlDataReader.
        /// </summary>
        /// <param name="rs">An open SqlDataReader</param>
        private void Init(SqlDataReader rs) {
            // Ordinals 0 to 33 follow the column order of BASE_QUERY exactly; for example ordinal
            // 20 is CheckDuplicate and 33 is TaxCode. Adding or reordering a column in the SELECT
            // means shifting every later index here. Setting property and field together makes the
            // row just read the new baseline, which is how Refresh clears pending changes after
            // Save.
            SeqNum = _seqNum = rs.GetInt32(0);
            // SqlDataReader.GetString throws on a database NULL, so each string column read this
            // way must hold a value in the row. The text then passes through
            // Utilities.EvalStringIgnoreTab before it is stored.
            ECPrimaryID = _eCPrimaryID = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            // GetDouble does no conversion, so the tax percentage columns must come back as a SQL
            // float. Any other numeric type makes the read throw InvalidCastException.
            UseTaxPerc = _useTaxPerc = rs.GetDouble(2);
            SalesTaxPerc = _salesTaxPerc = rs.GetDouble(3);
            MiscTaxPerc = _miscTaxPerc = rs.GetDouble(4);
            TaxMethod = _taxMethod = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            SalesTaxBase = _salesTaxBase = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            StoreName = _storeName = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            County = _county = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Telephone = _telephone = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            Fax = _fax = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Modem = _modem = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            MiscTaxBase = _miscTaxBase = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            PayTaxWhen = _payTaxWhen = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            Division = _division = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            // GetByte requires each flag column to arrive as a tinyint. The byte is then turned
            // into a bool by Utilities.ConvertType, with false as the second argument.
            CheckDuplicate = _checkDuplicate = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            RequireStyles = _requireStyles = Utilities.ConvertType<bool>(rs.GetByte(21), false);
            Mp2Site = _mp2Site = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            // STORE is an int column, read with GetInt32 like SeqNum at ordinal 0.
            STORE = _sTORE = rs.GetInt32(23);
            InActive = _inActive = Utilities.ConvertType<bool>(rs.GetByte(24), false);
            InvoicePrefix = _invoicePrefix = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            QuotePrefix = _quotePrefix = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            BidproPrefix = _bidproPrefix = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            XMemberNumber = _xMemberNumber = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            // Only the two audit dates are read through SqlHelper.GetNullableDate, with the
            // ordinal, rather than through a typed getter that would throw on NULL.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 30);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 32);
            TaxCode = _taxCode = Utilities.EvalStringIgnoreTab(rs.GetString(33));
        }

        #endregion // #region Query

        #region DB Merge

        /// <summary>
        /// Merge a store item from a copy.  This is usually a result of some other save that updated the item in the database and we're bringing it back to memory.
        /// </summary>
        /// <param name="ecmaster_store">Item to be copied in (merged)</param>
        public void Merge(ECMaster_Store ecmaster_store) {
            // Merge copies every property except SeqNum but leaves the cached underscore fields
            // untouched. The merged values therefore count as pending changes. A later Save on an
            // existing row sends an UPDATE for each column that now differs from the cache, and
            // ResetFromCached would undo the merge.
            if (ecmaster_store != null) {
                ECPrimaryID = ecmaster_store.ECPrimaryID;
                UseTaxPerc = ecmaster_store.UseTaxPerc;
                SalesTaxPerc = ecmaster_store.SalesTaxPerc;
                MiscTaxPerc = ecmaster_store.MiscTaxPerc;
                TaxMethod = ecmaster_store.TaxMethod;
                SalesTaxBase = ecmaster_store.SalesTaxBase;
                StoreName = ecmaster_store.StoreName;
                Address1 = ecmaster_store.Address1;
                Address2 = ecmaster_store.Address2;
                City = ecmaster_store.City;
                State = ecmaster_store.State;
                Zip = ecmaster_store.Zip;
                County = ecmaster_store.County;
                Telephone = ecmaster_store.Telephone;
                Fax = ecmaster_store.Fax;
                Modem = ecmaster_store.Modem;
                MiscTaxBase = ecmaster_store.MiscTaxBase;
                PayTaxWhen = ecmaster_store.PayTaxWhen;
                Division = ecmaster_store.Division;
                CheckDuplicate = ecmaster_store.CheckDuplicate;
                RequireStyles = ecmaster_store.RequireStyles;
                Mp2Site = ecmaster_store.Mp2Site;
                STORE = ecmaster_store.STORE;
                InActive = ecmaster_store.InActive;
                InvoicePrefix = ecmaster_store.InvoicePrefix;
                QuotePrefix = ecmaster_store.QuotePrefix;
                BidproPrefix = ecmaster_store.BidproPrefix;
                XMemberNumber = ecmaster_store.XMemberNumber;
                InsertedBy = ecmaster_store.InsertedBy;
                InsertedDateTime = ecmaster_store.InsertedDateTime;
                // Merging LastChangedDateTime matters for the next Save, because its UPDATE
                // matches the row only while the stored column still equals this value.
                LastChangedBy = ecmaster_store.LastChangedBy;
                LastChangedDateTime = ecmaster_store.LastChangedDateTime;
                TaxCode = ecmaster_store.TaxCode;
            }
            // AddOnInit(false) runs even when the source is null and nothing was copied.
            AddOnInit(false);
        }
        #endregion // #region DB Merge

        #region Properties
        /// <summary>
        /// SeqNum is the key in every WHERE clause here. Its setter is internal, so from outside
        /// the assembly it changes only through the constructors, Init, Save, Delete and
        /// ResetFromCached.
        /// </summary>
        public int SeqNum {
            get;
            internal set;
        }
        /// <summary>
        /// Save compares string properties with their cached fields using !=, which is an ordinal,
        /// case-sensitive comparison. A change of letter case alone therefore counts as a change
        /// and is written.
        /// </summary>
        public string ECPrimaryID {
            get;
            set;
        }
        /// <summary>
        /// Save compares doubles with an exact !=, so any difference, however small, puts the
        /// column into the UPDATE.
        /// </summary>
        public double UseTaxPerc {
            get;
            set;
        }
        public double SalesTaxPerc {
            get;
            set;
        }
        public double MiscTaxPerc {
            get;
            set;
        }
        public string TaxMethod {
            get;
            set;
        }
        public string SalesTaxBase {
            get;
            set;
        }
        public string StoreName {
            get;
            set;
        }
        public string Address1 {
            get;
            set;
        }
        public string Address2 {
            get;
            set;
        }
        public string City {
            get;
            set;
        }
        public string State {
            get;
            set;
        }
        public string Zip {
            get;
            set;
        }
        public string County {
            get;
            set;
        }
        public string Telephone {
            get;
            set;
        }
        public string Fax {
            get;
            set;
        }
        public string Modem {
            get;
            set;
        }
        public string MiscTaxBase {
            get;
            set;
        }
        public string PayTaxWhen {
            get;
            set;
        }
        public string Division {
            get;
            set;
        }
        /// <summary>
        /// The flags are read from the database as bytes (see Init) but passed to
        /// SqlHelper.AddWithValue as bool values when saving.
        /// </summary>
        public bool CheckDuplicate {
            get;
            set;
        }
        public bool RequireStyles {
            get;
            set;
        }
        public string Mp2Site {
            get;
            set;
        }
        public int STORE {
            get;
            set;
        }
        public bool InActive {
            get;
            set;
        }
        public string InvoicePrefix {
            get;
            set;
        }
        public string QuotePrefix {
            get;
            set;
        }
        public string BidproPrefix {
            get;
            set;
        }
        public string XMemberNumber {
            get;
            set;
        }
        /// <summary>
        /// The four audit properties have internal setters and Save never sends them. Their values
        /// reach this object only by reading a row through Init, by copying, or by Merge.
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
        /// <summary>
        /// Besides recording the last change, this value is the optimistic concurrency token in the
        /// WHERE clause of Save's UPDATE.
        /// </summary>
        public DateTime? LastChangedDateTime { 
            get;
            internal set;
        }
        public string TaxCode {
            get;
            set;
        }
        /// <summary>
        /// Any nonzero SeqNum counts as existing, including a negative one, whereas Refresh only
        /// queries when SeqNum is greater than zero.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }
        /// <summary>
        /// Defined as the exact negation, so it always agrees with the branch Save takes for the
        /// same SeqNum.
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        /// <summary>
        /// Returns the table's friendly name
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Returns the [Identity Columns].  This is typically the primary key
        /// </summary>
        public override string DefaultFriendlyIdentity {
            get {
                // For example, SeqNum 42 gives "42" and an unsaved record gives "0".
                return SeqNum.ToString();
            }
        }

        #endregion // Properties

        #region Save / Update

        /// <summary>
        /// Save the store object to the database.  This will manage Inserts and Updates as needed.  You may also use the [ExistsInDatabase] property to determine if the object
        /// exists in the database.
        /// </summary>
        /// <param name="skipValidation">Skip data validation during save.  This will allow for bringing in old legacy data that isn't in a compliant format</param>
        /// <returns>Returns an OperationResponse Object that will contain any and all response problems</returns>
        public override OperationResponseList Save(bool skipValidation = false) {
            // resultObj stays null until a branch creates it. The catch block below relies on that
            // to decide whether it must build a response itself.
            OperationResponseList resultObj = null;
            IDataValidator dv = null;
            try {
                // One SqlCommand from Database.DbLogon carries whichever statement is built. The
                // using block disposes it when the block ends, on success or exception.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    // The branch is chosen by SeqNum alone: nonzero means UPDATE, zero means
                    // INSERT.
                    if (ExistsInDatabase) {
                        resultObj = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any property changes it makes are
                        // seen both by the validator and by the change detection below.
                        PreSave(resultObj, skipValidation);
                        if (!skipValidation) {
                            dv = GetDataValidator();
                            // When skipValidation is true no validator runs and Validation is not
                            // assigned. IsError alone then decides whether anything is written.
                            resultObj.Validation = dv.Validate(ModelOperation.Update);
                        }
                        // If IsError is true nothing is written, and PostSave is skipped as well
                        // because it sits inside this block.
                        if (!resultObj.IsError) {
                            // isFirst controls the comma before each SET item, and anyChanges
                            // records whether any column was added. For example, if only City and
                            // Zip differ from their cached values, the text becomes UPDATE
                            // [dbo].[ECMaster_Store] SET [City]=@City,[Zip]=@Zip WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            Boolean isFirst = true;
                            Boolean anyChanges = false;
                            cmd.CommandText = "UPDATE [dbo].[ECMaster_Store] SET ";
                            // Each block below follows one pattern: compare the property with its
                            // cached field, and append the column and its parameter only when they
                            // differ. The order of the SET list follows the order of these blocks.
                            if (ECPrimaryID != _eCPrimaryID) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[ECPrimaryID]=@ECPrimaryID";
                                // String values go through EvalSqlString(false, true, value) and
                                // are then sent with the VarChar type and the matching size
                                // constant.
                                SqlHelper.AddWithValue(cmd, "@ECPrimaryID", SqlDbType.VarChar, ECPRIMARYID_SIZE, EvalSqlString(false, true, ECPrimaryID));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (UseTaxPerc != _useTaxPerc) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[UseTaxPerc]=@UseTaxPerc";
                                SqlHelper.AddWithValue(cmd, "@UseTaxPerc", UseTaxPerc);
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (SalesTaxPerc != _salesTaxPerc) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[SalesTaxPerc]=@SalesTaxPerc";
                                SqlHelper.AddWithValue(cmd, "@SalesTaxPerc", SalesTaxPerc);
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (MiscTaxPerc != _miscTaxPerc) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[MiscTaxPerc]=@MiscTaxPerc";
                                SqlHelper.AddWithValue(cmd, "@MiscTaxPerc", MiscTaxPerc);
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (TaxMethod != _taxMethod) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[TaxMethod]=@TaxMethod";
                                SqlHelper.AddWithValue(cmd, "@TaxMethod", SqlDbType.Char, 1, EvalSqlString(false, true, TaxMethod));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (SalesTaxBase != _salesTaxBase) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[SalesTaxBase]=@SalesTaxBase";
                                SqlHelper.AddWithValue(cmd, "@SalesTaxBase", SqlDbType.Char, 1, EvalSqlString(false, true, SalesTaxBase));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (StoreName != _storeName) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[StoreName]=@StoreName";
                                SqlHelper.AddWithValue(cmd, "@StoreName", SqlDbType.VarChar, STORENAME_SIZE, EvalSqlString(false, true, StoreName));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (Address1 != _address1) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[Address1]=@Address1";
                                SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (Address2 != _address2) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[Address2]=@Address2";
                                SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (City != _city) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[City]=@City";
                                SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (State != _state) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[State]=@State";
                                SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (Zip != _zip) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[Zip]=@Zip";
                                SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (County != _county) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[County]=@County";
                                SqlHelper.AddWithValue(cmd, "@County", SqlDbType.VarChar, COUNTY_SIZE, EvalSqlString(false, true, County));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (Telephone != _telephone) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[Telephone]=@Telephone";
                                SqlHelper.AddWithValue(cmd, "@Telephone", SqlDbType.VarChar, TELEPHONE_SIZE, EvalSqlString(false, true, Telephone));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (Fax != _fax) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[Fax]=@Fax";
                                SqlHelper.AddWithValue(cmd, "@Fax", SqlDbType.VarChar, FAX_SIZE, EvalSqlString(false, true, Fax));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (Modem != _modem) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[Modem]=@Modem";
                                SqlHelper.AddWithValue(cmd, "@Modem", SqlDbType.VarChar, MODEM_SIZE, EvalSqlString(false, true, Modem));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (MiscTaxBase != _miscTaxBase) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[MiscTaxBase]=@MiscTaxBase";
                                SqlHelper.AddWithValue(cmd, "@MiscTaxBase", SqlDbType.Char, 1, EvalSqlString(false, true, MiscTaxBase));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (PayTaxWhen != _payTaxWhen) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[PayTaxWhen]=@PayTaxWhen";
                                SqlHelper.AddWithValue(cmd, "@PayTaxWhen", SqlDbType.Char, 1, EvalSqlString(false, true, PayTaxWhen));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (Division != _division) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[Division]=@Division";
                                SqlHelper.AddWithValue(cmd, "@Division", SqlDbType.VarChar, DIVISION_SIZE, EvalSqlString(false, true, Division));
                                anyChanges = true;
                                isFirst = false;
                            }
                            // Bool values use the SqlHelper.AddWithValue overload that takes
                            // neither a type nor a size.
                            if (CheckDuplicate != _checkDuplicate) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[CheckDuplicate]=@CheckDuplicate";
                                SqlHelper.AddWithValue(cmd, "@CheckDuplicate", CheckDuplicate);
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (RequireStyles != _requireStyles) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[RequireStyles]=@RequireStyles";
                                SqlHelper.AddWithValue(cmd, "@RequireStyles", RequireStyles);
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (Mp2Site != _mp2Site) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[Mp2Site]=@Mp2Site";
                                SqlHelper.AddWithValue(cmd, "@Mp2Site", SqlDbType.VarChar, MP2SITE_SIZE, EvalSqlString(false, true, Mp2Site));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (STORE != _sTORE) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[STORE]=@STORE";
                                SqlHelper.AddWithValue(cmd, "@STORE", STORE);
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (InActive != _inActive) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[InActive]=@InActive";
                                SqlHelper.AddWithValue(cmd, "@InActive", InActive);
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (InvoicePrefix != _invoicePrefix) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[InvoicePrefix]=@InvoicePrefix";
                                SqlHelper.AddWithValue(cmd, "@InvoicePrefix", SqlDbType.VarChar, INVOICEPREFIX_SIZE, EvalSqlString(false, true, InvoicePrefix));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (QuotePrefix != _quotePrefix) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[QuotePrefix]=@QuotePrefix";
                                SqlHelper.AddWithValue(cmd, "@QuotePrefix", SqlDbType.VarChar, QUOTEPREFIX_SIZE, EvalSqlString(false, true, QuotePrefix));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (BidproPrefix != _bidproPrefix) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[BidproPrefix]=@BidproPrefix";
                                SqlHelper.AddWithValue(cmd, "@BidproPrefix", SqlDbType.VarChar, BIDPROPREFIX_SIZE, EvalSqlString(false, true, BidproPrefix));
                                anyChanges = true;
                                isFirst = false;
                            }
                            if (XMemberNumber != _xMemberNumber) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[XMemberNumber]=@XMemberNumber";
                                SqlHelper.AddWithValue(cmd, "@XMemberNumber", SqlDbType.VarChar, XMEMBERNUMBER_SIZE, EvalSqlString(false, true, XMemberNumber));
                                anyChanges = true;
                                isFirst = false;
                            }
                            // TaxCode is the last column checked. The audit columns have no block,
                            // so editing them in memory never reaches the database through this
                            // UPDATE.
                            if (TaxCode != _taxCode) {
                                cmd.CommandText += (isFirst) ? "" : ",";
                                cmd.CommandText += "[TaxCode]=@TaxCode";
                                SqlHelper.AddWithValue(cmd, "@TaxCode", SqlDbType.Char, 1, EvalSqlString(false, true, TaxCode));
                                anyChanges = true;
                                isFirst = false;
                            }
                            // The WHERE text is appended even when no column changed, but the
                            // statement runs only when anyChanges is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row matches only if its LastChangedDateTime still equals the
                            // value held in memory. When that value is null the guard uses IS
                            // NULL, because = never matches NULL in SQL. If the stored value has
                            // moved on since this object was loaded, the WHERE matches no row and
                            // no column is changed.
                            if (!LastChangedDateTime.HasValue) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed columns the statement is skipped, Refresh is not
                            // called and the response gets no Save entry, but PostSave still runs.
                            if (anyChanges) { 
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                resultObj.AddResult("Save", sr);
                                // A successful update reloads the row through Refresh. That
                                // rewrites every property and cached field from the database,
                                // including LastChangedDateTime for the next guarded UPDATE.
                                if (!sr.IsError) { Refresh(); }
                            }
                            PostSave(resultObj, skipValidation);
                        }
                    }
                    else {
                        // The insert branch keeps the same sequence as the update branch:
                        // response, PreSave, optional validation, write, then PostSave, but tagged
                        // ModelOperation.Insert.
                        resultObj = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(resultObj, skipValidation);
                        if (!skipValidation) {
                            dv = GetDataValidator();
                            resultObj.Validation = dv.Validate(ModelOperation.Insert);
                        }
                        if (!resultObj.IsError) {
                            // The INSERT lists 29 columns, all except SeqNum and the four audit
                            // columns. SeqNum is taken from the identity value that comes back.
                            cmd.CommandText = "INSERT INTO [dbo].[ECMaster_Store] " +
"([ECPrimaryID],[UseTaxPerc],[SalesTaxPerc],[MiscTaxPerc],[TaxMethod],[SalesTaxBase],[StoreName],[Address1],[Address2],[City],[State],[Zip],[County],[Telephone],[Fax],[Modem],[MiscTaxBase],[PayTaxWhen],[Division],[CheckDuplicate],[RequireStyles],[Mp2Site],[STORE],[InActive],[InvoicePrefix],[QuotePrefix],[BidproPrefix],[XMemberNumber],[TaxCode]) VALUES " +
"(@ECPrimaryID,@UseTaxPerc,@SalesTaxPerc,@MiscTaxPerc,@TaxMethod,@SalesTaxBase,@StoreName,@Address1,@Address2,@City,@State,@Zip,@County,@Telephone,@Fax,@Modem,@MiscTaxBase,@PayTaxWhen,@Division,@CheckDuplicate,@RequireStyles,@Mp2Site,@STORE,@InActive,@InvoicePrefix,@QuotePrefix,@BidproPrefix,@XMemberNumber,@TaxCode)";

                            // Unlike the UPDATE branch, every column is sent regardless of the
                            // cached fields. Each parameter name must match a placeholder in the
                            // VALUES list above.
                            SqlHelper.AddWithValue(cmd, "@ECPrimaryID", SqlDbType.VarChar, ECPRIMARYID_SIZE, EvalSqlString(false, true, ECPrimaryID));
                            SqlHelper.AddWithValue(cmd, "@UseTaxPerc", UseTaxPerc);
                            SqlHelper.AddWithValue(cmd, "@SalesTaxPerc", SalesTaxPerc);
                            SqlHelper.AddWithValue(cmd, "@MiscTaxPerc", MiscTaxPerc);
                            SqlHelper.AddWithValue(cmd, "@TaxMethod", SqlDbType.Char, 1, EvalSqlString(false, true, TaxMethod));
                            SqlHelper.AddWithValue(cmd, "@SalesTaxBase", SqlDbType.Char, 1, EvalSqlString(false, true, SalesTaxBase));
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
                            SqlHelper.AddWithValue(cmd, "@MiscTaxBase", SqlDbType.Char, 1, EvalSqlString(false, true, MiscTaxBase));
                            SqlHelper.AddWithValue(cmd, "@PayTaxWhen", SqlDbType.Char, 1, EvalSqlString(false, true, PayTaxWhen));
                            SqlHelper.AddWithValue(cmd, "@Division", SqlDbType.VarChar, DIVISION_SIZE, EvalSqlString(false, true, Division));
                            SqlHelper.AddWithValue(cmd, "@CheckDuplicate", CheckDuplicate);
                            SqlHelper.AddWithValue(cmd, "@RequireStyles", RequireStyles);
                            SqlHelper.AddWithValue(cmd, "@Mp2Site", SqlDbType.VarChar, MP2SITE_SIZE, EvalSqlString(false, true, Mp2Site));
                            SqlHelper.AddWithValue(cmd, "@STORE", STORE);
                            SqlHelper.AddWithValue(cmd, "@InActive", InActive);
                            SqlHelper.AddWithValue(cmd, "@InvoicePrefix", SqlDbType.VarChar, INVOICEPREFIX_SIZE, EvalSqlString(false, true, InvoicePrefix));
                            SqlHelper.AddWithValue(cmd, "@QuotePrefix", SqlDbType.VarChar, QUOTEPREFIX_SIZE, EvalSqlString(false, true, QuotePrefix));
                            SqlHelper.AddWithValue(cmd, "@BidproPrefix", SqlDbType.VarChar, BIDPROPREFIX_SIZE, EvalSqlString(false, true, BidproPrefix));
                            SqlHelper.AddWithValue(cmd, "@XMemberNumber", SqlDbType.VarChar, XMEMBERNUMBER_SIZE, EvalSqlString(false, true, XMemberNumber));
                            SqlHelper.AddWithValue(cmd, "@TaxCode", SqlDbType.Char, 1, EvalSqlString(false, true, TaxCode));
                            // The SqlResponse is added to the result under the key Save, and its
                            // Identity is read only when IsError is false.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            resultObj.AddResult("Save", sr);
                            if (!sr.IsError) {
                                // SeqNum is set first so that Refresh can find the new row, and
                                // Refresh then sets _seqNum and the other cached fields through
                                // Init. If Refresh finds no row or fails, the cached fields keep
                                // their earlier values while SeqNum holds the new identity.
                                SeqNum = sr.Identity;
                                Refresh();
                            }
                            // PostSave runs whether or not the insert reported an error, so
                            // callers have to inspect the returned list.
                            PostSave(resultObj, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex) {
                LOG.Error(ex);
                // An exception can occur before either branch creates resultObj, for example while
                // getting the command. A response is then built here, choosing Update or Insert
                // from ExistsInDatabase at that moment.
                if (resultObj == null) { resultObj = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); }
                // The exception is added to the response under the key Save rather than rethrown,
                // so callers see it only in the returned list.
                resultObj.AddResult("Save", ex);
            }
            return resultObj;
        }

        #endregion // Save

        #region Refresh

        /// <summary>
        /// Refresh this data object based upon data in the database.  This only works after the object has been previously initialized
        /// with a valid database object.
        /// </summary>
        /// <returns>true if the item was found</returns>
        public override bool Refresh() {
            bool returnValue = false;
            // A zero or negative key returns false without touching the database or any property.
            if (SeqNum > 0) {
                try {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                        // BASE_QUERY ends with a space, so appending the WHERE text directly still
                        // forms valid SQL.
                        cmd.CommandText = BASE_QUERY +
                            "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        using (SqlDataReader rs = cmd.ExecuteReader()) {
                            // When no row matches, the properties keep their current values,
                            // unsaved edits included, and false is returned.
                            if (rs.Read()) {
                                // Init overwrites every property and cached field, so a successful
                                // refresh discards any unsaved edits.
                                Init(rs);
                                returnValue = true;
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    // Errors are logged and reported only as false, so the caller cannot tell a
                    // failure from a missing row.
                    LOG.Error(ex);
                    returnValue = false;
                }
            }
            return returnValue;
        }
        #endregion // Refresh

        #region Get Item
        /// <summary>
        /// Retrieve an ECMaster_Store object with the specified unique index set
        /// </summary>
        /// <param name="SeqNum">Index ([SeqNum])</param>
        /// <returns>ECMaster_Store object or null if not found or found in error</returns>
        public static ECMaster_Store Get(int SeqNum) {
            ECMaster_Store result = null;
            try {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    // The WITH(NOLOCK) hint in BASE_QUERY reads without taking shared locks, so
                    // the returned row can include changes another transaction has not yet
                    // committed.
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        // At most one row is read; if the key matched several rows, only the first
                        // one returned would be used.
                        if (rs.Read()) {
                            result = new ECMaster_Store(rs);
                        }
                    }
                }
            }
            catch (Exception ex) {
                // An error and a missing row both produce null, so a null result does not prove
                // the key is absent.
                LOG.Error(ex);
                result = null;
            }

            return result;
        }



        /// <summary>
        /// Retrieve ECMaster_Store objects with the specified unique index set
        /// </summary>
        /// <param name="SeqNum">Index ([SeqNum])</param>
        /// <returns>List of ECMaster_Store objects, empty if none found or found in error</returns>
        public static List<ECMaster_Store> Get(List<int> SeqNum) {
            // The list is created up front so that an empty list, not null, comes back when
            // nothing matches.
            List<ECMaster_Store> result = new List<ECMaster_Store>();
            try {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE ";
                    // Everything after WHERE comes from SqlHelper.AddSqlInClause, built from the
                    // SeqNum list against the [SeqNum] column with @Param as the name argument.
                    // The result for an empty or null list therefore depends on that helper.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        // There is no ORDER BY, so SQL Server returns the rows in no guaranteed
                        // order, and the result need not follow the order of the input keys.
                        while (rs.Read()) {
                            result.Add(new ECMaster_Store(rs));
                        }
                    }
                }
            }
            catch (Exception ex) {
                LOG.Error(ex);
                // On error any rows already read are dropped and an empty list comes back, so a
                // failure looks the same as no matches.
                result = new List<ECMaster_Store>();
            }

            return result;
        }

        #endregion // Get Item
        #region Revert

        /// <summary>
        /// Resets the internal data to the previous data.  This is designed to turn an object with unsaved changes back to the same data from the
        /// database, if it was ever called.
        /// </summary>
        public void ResetFromCached() {
            // SeqNum is restored too. After an insert whose Refresh did not reload the row, this
            // puts SeqNum back to the cached 0 and the object reads as unsaved. After a Merge,
            // this discards the merged values.
            SeqNum = _seqNum;
            ECPrimaryID = _eCPrimaryID;
            UseTaxPerc = _useTaxPerc;
            SalesTaxPerc = _salesTaxPerc;
            MiscTaxPerc = _miscTaxPerc;
            TaxMethod = _taxMethod;
            SalesTaxBase = _salesTaxBase;
            StoreName = _storeName;
            Address1 = _address1;
            Address2 = _address2;
            City = _city;
            State = _state;
            Zip = _zip;
            County = _county;
            Telephone = _telephone;
            Fax = _fax;
            Modem = _modem;
            MiscTaxBase = _miscTaxBase;
            PayTaxWhen = _payTaxWhen;
            Division = _division;
            CheckDuplicate = _checkDuplicate;
            RequireStyles = _requireStyles;
            Mp2Site = _mp2Site;
            STORE = _sTORE;
            InActive = _inActive;
            InvoicePrefix = _invoicePrefix;
            QuotePrefix = _quotePrefix;
            BidproPrefix = _bidproPrefix;
            XMemberNumber = _xMemberNumber;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            TaxCode = _taxCode;
        }
        #endregion // Revert

        #region Delete
        /// <summary>
        /// Deletes an ECMaster_Store object
        /// </summary>
        /// <param name="skipValidation">Skip data validation operations.  This will skip referential integrity checks during an delete operation.</param>
        /// <returns>Returns an OperationResponse Object</returns>
        public override OperationResponseList Delete(bool skipValidation = false) {
            // The response is created before the key check. An unsaved object with SeqNum 0
            // therefore gets an empty Delete response, with no validation and no SQL.
            OperationResponseList resultObj = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dv = null;
            if (SeqNum != 0) {
                try {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                        if (!skipValidation) {
                            dv = GetDataValidator();
                            // Validation runs only when skipValidation is false, and an error
                            // result from it stops the DELETE.
                            resultObj.Validation = dv.Validate(ModelOperation.Delete);
                        }
                        if (!resultObj.IsError) {
                            cmd.CommandText = "DELETE FROM [dbo].[ECMaster_Store] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            resultObj.AddResult("Delete", sr);
                            // PostDelete runs after every attempted DELETE, whether or not sr
                            // reports an error, and before the key is cleared.
                            PostDelete(resultObj);
                            if (!sr.IsError) {
                                // After a successful delete, SeqNum and the audit values are
                                // cleared in both property and cache, while the other columns keep
                                // their values. ExistsInDatabase becomes false, so a later Save
                                // would insert those values as a new row.
                                SeqNum = _seqNum = 0;
                                this._insertedBy = this.InsertedBy = "";
                                this._insertedDateTime = this.InsertedDateTime = null;
                                this._lastChangedBy = this.LastChangedBy = "";
                                this._lastChangedDateTime = this.LastChangedDateTime = null;
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    LOG.Error(ex);
                    // Exceptions are logged and added to the response under the key Delete instead
                    // of being rethrown.
                    resultObj.AddResult("Delete", ex);
                }
            }
            return resultObj;
        }
        #endregion // Delete

        #region Common Overrides
        /// <summary>
        /// Returns the type name only, never any row data.
        /// </summary>
        public override string ToString() {
            return "ECMaster_Store";
        }
        public override bool Equals(object obj) {
            // Equality rests on SeqNum alone. Two unsaved objects, both with SeqNum 0, compare
            // equal whatever their other values, and an object from Get equals any other instance
            // loaded with the same key.
            return (obj != null && obj is ECMaster_Store && ((ECMaster_Store)obj).SeqNum == SeqNum);
        }
        public override int GetHashCode() {
            // Hashes SeqNum to stay consistent with Equals. Since Save and Delete change SeqNum,
            // the hash of one object can change during its lifetime.
            return SeqNum.GetHashCode();
        }
        #endregion // #region Common Overrides
    }
}
