/*
 * Maps one row of the dbo Customer table onto a model where each column has a public property and
 * a private cached copy of the value last read or saved; Init fills both from a reader in
 * BASE_QUERY column order. Save diffs properties against caches to send an UPDATE of only changed
 * columns, guarded by SeqNum and LastChangedDateTime, or a full INSERT that returns the identity,
 * then reloads the row through Refresh. PreSave runs first and sets three name/phone change flags;
 * PostSave then copies the name and telephones into related tables and stamps the row. Static
 * helpers look customers up and format names, phones and addresses.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Each instance stands for one Customer row. Comments, attachments and locks all identify the
    /// customer by SeqNum through the interface members further down, so they carry a usable key
    /// only after the row has been stored and SeqNum is nonzero.
    /// </summary>
    public class Customer : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, ILockable
    {
        #region Logging
        /// <summary>
        /// Shared logger. Save, Refresh, Get, Delete and GetByLastChangedDate write caught
        /// exceptions here, whereas the name/phone checks, PropagateNameNumberChanges and several
        /// static helpers swallow theirs without logging.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Customer).FullName);
        #endregion

        #region Constants
        /// <summary>
        /// Table name. It is what DefaultFriendlyName and ToString return and what PostSave passes
        /// to GetLastChangedDateTime; the SQL text in this class writes [dbo].[Customer] literally
        /// rather than building on this value.
        /// </summary>
        public static readonly String TABLE = "Customer";
        /// <summary>
        /// Column names of the Customer table, one per mapped column, for code that refers to
        /// columns by name. The queries in this class spell every column out literally, so renaming
        /// a column means changing these constants, BASE_QUERY, the INSERT list and the matching
        /// UPDATE block together.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_Cust_Name = "Cust_Name";
        public static readonly String CN_Cust_Addr1 = "Cust_Addr1";
        public static readonly String CN_Cust_Addr2 = "Cust_Addr2";
        public static readonly String CN_City = "City";
        public static readonly String CN_State = "State";
        public static readonly String CN_Zip = "Zip";
        public static readonly String CN_Country = "Country";
        public static readonly String CN_Ship_Name = "Ship_Name";
        public static readonly String CN_Ship_Addr1 = "Ship_Addr1";
        public static readonly String CN_Ship_Addr2 = "Ship_Addr2";
        public static readonly String CN_Ship_City = "Ship_City";
        public static readonly String CN_Ship_State = "Ship_State";
        public static readonly String CN_Ship_Zip = "Ship_Zip";
        public static readonly String CN_Ship_Country = "Ship_Country";
        public static readonly String CN_Ship_Via = "Ship_Via";
        public static readonly String CN_Telephone1 = "Telephone1";
        public static readonly String CN_Telephone2 = "Telephone2";
        public static readonly String CN_Telephone3 = "Telephone3";
        public static readonly String CN_Salesman1 = "Salesman1";
        public static readonly String CN_Salesman2 = "Salesman2";
        public static readonly String CN_Account_ID = "Account_ID";
        public static readonly String CN_Tax_ID = "Tax_ID";
        public static readonly String CN_Contact1 = "Contact1";
        public static readonly String CN_Contact2 = "Contact2";
        public static readonly String CN_Credit_Limit = "Credit_Limit";
        public static readonly String CN_Cust_Type = "Cust_Type";
        public static readonly String CN_CustomerID = "CustomerID";
        public static readonly String CN_Terms = "Terms";
        public static readonly String CN_Change = "Change";
        public static readonly String CN_RequirePO = "RequirePO";
        public static readonly String CN_TermDays = "TermDays";
        public static readonly String CN_Temp = "Temp";
        public static readonly String CN_Status = "Status";
        public static readonly String CN_P_Type = "P_Type";
        public static readonly String CN_Classification = "Classification";
        public static readonly String CN_Sal_Sold = "Sal_Sold";
        public static readonly String CN_Bus_Sold = "Bus_Sold";
        public static readonly String CN_Sal_Ship = "Sal_Ship";
        public static readonly String CN_Bus_Ship = "Bus_Ship";
        public static readonly String CN_EMail = "EMail";
        public static readonly String CN_Tele4 = "Tele4";
        public static readonly String CN_Extension = "Extension";
        public static readonly String CN_Tele5 = "Tele5";
        public static readonly String CN_ReferringMember = "ReferringMember";
        public static readonly String CN_PSMemberNumber = "PSMemberNumber";
        public static readonly String CN_RenewalDate = "RenewalDate";
        public static readonly String CN_Source = "Source";
        public static readonly String CN_SS_FEIN = "SS_FEIN";
        public static readonly String CN_DL = "DL";
        public static readonly String CN_DL_State = "DL_State";
        public static readonly String CN_DOB = "DOB";
        public static readonly String CN_TaxType = "TaxType";
        public static readonly String CN_TaxID = "TaxID";
        public static readonly String CN_BusCard = "BusCard";
        public static readonly String CN_AllowMail = "AllowMail";
        public static readonly String CN_PriceLevel = "PriceLevel";
        public static readonly String CN_Default_Installer = "Default_Installer";
        public static readonly String CN_DateEntered = "DateEntered";
        public static readonly String CN_DateEdited = "DateEdited";
        public static readonly String CN_Install_Status = "Install_Status";
        public static readonly String CN_Installer = "Installer";
        public static readonly String CN_Service1 = "Service1";
        public static readonly String CN_Service2 = "Service2";
        public static readonly String CN_Service3 = "Service3";
        public static readonly String CN_Service4 = "Service4";
        public static readonly String CN_Service5 = "Service5";
        public static readonly String CN_Service6 = "Service6";
        public static readonly String CN_Service7 = "Service7";
        public static readonly String CN_Service8 = "Service8";
        public static readonly String CN_Service9 = "Service9";
        public static readonly String CN_Service10 = "Service10";
        public static readonly String CN_MemberSince = "MemberSince";
        public static readonly String CN_LastOrderDate = "LastOrderDate";
        public static readonly String CN_LastDelDate = "LastDelDate";
        public static readonly String CN_TaxExpireDate = "TaxExpireDate";
        public static readonly String CN_RenewalAmt = "RenewalAmt";
        public static readonly String CN_ExportSoldBus = "ExportSoldBus";
        public static readonly String CN_ExportShipBus = "ExportShipBus";
        public static readonly String CN_RecurSeqNum = "RecurSeqNum";
        public static readonly String CN_ReferralCalc = "ReferralCalc";
        public static readonly String CN_User1 = "User1";
        public static readonly String CN_User2 = "User2";
        public static readonly String CN_StoreCode = "StoreCode";
        public static readonly String CN_CMRecord = "CMRecord";
        public static readonly String CN_CMProspect = "CMProspect";
        public static readonly String CN_CMSource = "CMSource";
        public static readonly String CN_CMLocationID = "CMLocationID";
        public static readonly String CN_Gender = "Gender";
        public static readonly String CN_AgeGroup = "AgeGroup";
        public static readonly String CN_MaritalStatus = "MaritalStatus";
        public static readonly String CN_Children = "Children";
        public static readonly String CN_Profession = "Profession";
        public static readonly String CN_AdSourceID = "AdSourceID";
        public static readonly String CN_PromoID = "PromoID";
        public static readonly String CN_LostReason = "LostReason";
        public static readonly String CN_CMCreatedBy = "CMCreatedBy";
        public static readonly String CN_CMEditedBy = "CMEditedBy";
        public static readonly String CN_CMViewingRights = "CMViewingRights";
        public static readonly String CN_Affiliation = "Affiliation";
        public static readonly String CN_ProspectOutlook = "ProspectOutlook";
        public static readonly String CN_YearlyVolume = "YearlyVolume";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly String CN_CommSplitPerc = "CommSplitPerc";
        public static readonly String CN_Owner = "Owner";
        public static readonly String CN_InheritMainSoldTo = "InheritMainSoldTo";
        public static readonly String CN_OwnerID = "OwnerID";
        public static readonly String CN_MemberClientCredit = "MemberClientCredit";
        public static readonly String CN_LMSID = "LMSID";
        public static readonly String CN_NoBatchInvoice = "NoBatchInvoice";
        public static readonly String CN_EDIExportType = "EDIExportType";
        public static readonly String CN_StatementEMail = "StatementEMail";
        public static readonly String CN_MaterialsEmail = "MaterialsEmail";
        public static readonly String CN_AllowCalls = "AllowCalls";
        public static readonly String CN_CreditHold = "CreditHold";
        public static readonly String CN_HoldTypeSeqNum = "HoldTypeSeqNum";
        public static readonly String CN_CertType = "CertType";

        /// <summary>
        /// Maximum lengths handed to the VarChar parameters in Save and in the name/phone queries,
        /// matched to the column by name. The Char columns TaxType, Install_Status, ExportSoldBus,
        /// ExportShipBus and ReferralCalc use a literal 1 in Save instead of a constant from this
        /// list.
        /// </summary>
        public static readonly int CUST_NAME_SIZE = 80;
        public static readonly int CUST_ADDR1_SIZE = 30;
        public static readonly int CUST_ADDR2_SIZE = 30;
        public static readonly int CITY_SIZE = 30;
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int COUNTRY_SIZE = 20;
        public static readonly int SHIP_NAME_SIZE = 80;
        public static readonly int SHIP_ADDR1_SIZE = 30;
        public static readonly int SHIP_ADDR2_SIZE = 30;
        public static readonly int SHIP_CITY_SIZE = 30;
        public static readonly int SHIP_STATE_SIZE = 5;
        public static readonly int SHIP_ZIP_SIZE = 10;
        public static readonly int SHIP_COUNTRY_SIZE = 20;
        public static readonly int SHIP_VIA_SIZE = 20;
        public static readonly int TELEPHONE1_SIZE = 12;
        public static readonly int TELEPHONE2_SIZE = 12;
        public static readonly int TELEPHONE3_SIZE = 12;
        public static readonly int SALESMAN1_SIZE = 25;
        public static readonly int SALESMAN2_SIZE = 25;
        public static readonly int ACCOUNT_ID_SIZE = 20;
        public static readonly int TAX_ID_SIZE = 20;
        public static readonly int CONTACT1_SIZE = 30;
        public static readonly int CONTACT2_SIZE = 30;
        public static readonly int CUSTOMERID_SIZE = 10;
        public static readonly int TERMS_SIZE = 10;
        public static readonly int P_TYPE_SIZE = 10;
        public static readonly int CLASSIFICATION_SIZE = 20;
        public static readonly int SAL_SOLD_SIZE = 5;
        public static readonly int BUS_SOLD_SIZE = 80;
        public static readonly int SAL_SHIP_SIZE = 5;
        public static readonly int BUS_SHIP_SIZE = 80;
        public static readonly int EMAIL_SIZE = 100;
        public static readonly int TELE4_SIZE = 12;
        public static readonly int EXTENSION_SIZE = 4;
        public static readonly int TELE5_SIZE = 12;
        public static readonly int RENEWALDATE_SIZE = 9;
        public static readonly int SOURCE_SIZE = 20;
        public static readonly int SS_FEIN_SIZE = 11;
        public static readonly int DL_SIZE = 15;
        public static readonly int DL_STATE_SIZE = 5;
        public static readonly int DOB_SIZE = 8;
        public static readonly int TAXID_SIZE = 20;
        public static readonly int DATEENTERED_SIZE = 9;
        public static readonly int DATEEDITED_SIZE = 9;
        public static readonly int MEMBERSINCE_SIZE = 8;
        public static readonly int LASTORDERDATE_SIZE=9;
        public static readonly int LASTDELDATE_SIZE = 9;
        public static readonly int TAXEXPIREDATE_SIZE = 9;
        public static readonly int USER1_SIZE = 17;
        public static readonly int USER2_SIZE = 30;
        public static readonly int CMSOURCE_SIZE = 30;
        public static readonly int GENDER_SIZE = 1;
        public static readonly int AGEGROUP_SIZE = 10;
        public static readonly int MARITALSTATUS_SIZE = 1;
        public static readonly int PROFESSION_SIZE = 30;
        public static readonly int LOSTREASON_SIZE = 50;
        public static readonly int CMCREATEDBY_SIZE = 100;
        public static readonly int CMEDITEDBY_SIZE = 100;
        public static readonly int AFFILIATION_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int LMSID_SIZE = 18;
        public static readonly int STATEMENTEMAIL_SIZE = 100;
        public static readonly int MATERIALSEMAIL_SIZE = 100;
        public static readonly int CERTTYPE_SIZE = 30;

        /// <summary>
        /// Column order in this SELECT fixes the ordinals Init reads, from SeqNum at 0 to CertType
        /// at 119, so inserting or moving a column shifts every later index. It ends with a space
        /// so callers can append WHERE directly. WITH(NOLOCK) lets the read proceed without waiting
        /// on locks, and it may then see data not yet committed.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [Customer].[SeqNum],[Customer].[Cust_Name],[Customer].[Cust_Addr1],[Customer].[Cust_Addr2],[Customer].[City],[Customer].[State],[Customer].[Zip],[Customer].[Country],[Customer].[Ship_Name],[Customer].[Ship_Addr1],[Customer].[Ship_Addr2],[Customer].[Ship_City],[Customer].[Ship_State],[Customer].[Ship_Zip],[Customer].[Ship_Country],[Customer].[Ship_Via],[Customer].[Telephone1],[Customer].[Telephone2],[Customer].[Telephone3],[Customer].[Salesman1],[Customer].[Salesman2],[Customer].[Account_ID],[Customer].[Tax_ID],[Customer].[Contact1],[Customer].[Contact2],[Customer].[Credit_Limit],[Customer].[Cust_Type],[Customer].[CustomerID],[Customer].[Terms],[Customer].[Change],[Customer].[RequirePO],[Customer].[TermDays],[Customer].[Temp],[Customer].[Status],[Customer].[P_Type],[Customer].[Classification],[Customer].[Sal_Sold],[Customer].[Bus_Sold],[Customer].[Sal_Ship],[Customer].[Bus_Ship],[Customer].[EMail],[Customer].[Tele4],[Customer].[Extension],[Customer].[Tele5],[Customer].[ReferringMember],[Customer].[PSMemberNumber],[Customer].[RenewalDate],[Customer].[Source],[Customer].[SS_FEIN],[Customer].[DL],[Customer].[DL_State],[Customer].[DOB],[Customer].[TaxType],[Customer].[TaxID],[Customer].[BusCard],[Customer].[AllowMail],[Customer].[PriceLevel],[Customer].[Default_Installer],[Customer].[DateEntered],[Customer].[DateEdited],[Customer].[Install_Status],[Customer].[Installer],[Customer].[Service1],[Customer].[Service2],[Customer].[Service3],[Customer].[Service4],[Customer].[Service5],[Customer].[Service6],[Customer].[Service7],[Customer].[Service8],[Customer].[Service9],[Customer].[Service10],[Customer].[MemberSince],[Customer].[LastOrderDate],[Customer].[LastDelDate],[Customer].[TaxExpireDate],[Customer].[RenewalAmt],[Customer].[ExportSoldBus],[Customer].[ExportShipBus],[Customer].[RecurSeqNum],[Customer].[ReferralCalc],[Customer].[User1],[Customer].[User2],[Customer].[StoreCode],[Customer].[CMRecord],[Customer].[CMProspect],[Customer].[CMSource],[Customer].[CMLocationID],[Customer].[Gender],[Customer].[AgeGroup],[Customer].[MaritalStatus],[Customer].[Children],[Customer].[Profession],[Customer].[AdSourceID],[Customer].[PromoID],[Customer].[LostReason],[Customer].[CMCreatedBy],[Customer].[CMEditedBy],[Customer].[CMViewingRights],[Customer].[Affiliation],[Customer].[ProspectOutlook],[Customer].[YearlyVolume],[Customer].[InsertedBy],[Customer].[InsertedDateTime],[Customer].[LastChangedBy],[Customer].[LastChangedDateTime],[Customer].[CommSplitPerc],[Customer].[Owner],[Customer].[InheritMainSoldTo],[Customer].[OwnerID],[Customer].[MemberClientCredit],[Customer].[LMSID],[Customer].[NoBatchInvoice],[Customer].[EDIExportType],[Customer].[StatementEMail],[Customer].[MaterialsEmail],[Customer].[AllowCalls],[Customer].[CreditHold],[Customer].[HoldTypeSeqNum],[Customer].[CertType] FROM [dbo].[Customer] WITH(NOLOCK) ";
        #endregion

        #region Fields
        /// <summary>
        /// From here on, each private field caches a column value as last loaded by Init or set by
        /// a constructor. Save compares the matching property against it to decide which columns
        /// the UPDATE writes, and ResetFromCached copies it back to discard edits. Properties may
        /// drift from these values; the fields change only on construction, load or delete.
        /// </summary>
        private int _seqNum;
        private String _cust_Name;
        private String _cust_Addr1;
        private String _cust_Addr2;
        private String _city;
        private String _state;
        private String _zip;
        private String _country;
        private String _ship_Name;
        private String _ship_Addr1;
        private String _ship_Addr2;
        private String _ship_City;
        private String _ship_State;
        private String _ship_Zip;
        private String _ship_Country;
        private String _ship_Via;
        private String _telephone1;
        private String _telephone2;
        private String _telephone3;
        private String _salesman1;
        private String _salesman2;
        private String _account_ID;
        private String _tax_ID;
        private String _contact1;
        private String _contact2;
        private Double _credit_Limit;
        private int _cust_Type;
        private String _customerID;
        private String _terms;
        private Double _change;
        private Boolean _requirePO;
        private int _termDays;
        private Boolean _temp;
        private Boolean _status;
        private String _p_Type;
        private String _classification;
        private String _sal_Sold;
        private String _bus_Sold;
        private String _sal_Ship;
        private String _bus_Ship;
        private String _eMail;
        private String _tele4;
        private String _extension;
        private String _tele5;
        private int _referringMember;
        private int _pSMemberNumber;
        /// <summary>
        /// Date-typed caches start as null in the default constructor and are filled through
        /// Date.DateFromString when Init reads a row.
        /// </summary>
        private Date _renewalDate;
        private String _source;
        private String _sS_FEIN;
        private String _dL;
        private String _dL_State;
        private Date _dOB;
        private String _taxType;
        private String _taxID;
        private Boolean _busCard;
        private Boolean _allowMail;
        private int _priceLevel;
        private int _default_Installer;
        private Date _dateEntered;
        private Date _dateEdited;
        private String _install_Status;
        private Boolean _installer;
        private Boolean _service1;
        private Boolean _service2;
        private Boolean _service3;
        private Boolean _service4;
        private Boolean _service5;
        private Boolean _service6;
        private Boolean _service7;
        private Boolean _service8;
        private Boolean _service9;
        private Boolean _service10;
        private Date _memberSince;
        private Date _lastOrderDate;
        private Date _lastDelDate;
        private Date _taxExpireDate;
        private Double _renewalAmt;
        private String _exportSoldBus;
        private String _exportShipBus;
        private int _recurSeqNum;
        private String _referralCalc;
        private String _user1;
        private String _user2;
        private int _storeCode;
        private Boolean _cMRecord;
        private Byte _cMProspect;
        private String _cMSource;
        private int _cMLocationID;
        private String _gender;
        private String _ageGroup;
        private String _maritalStatus;
        private int _children;
        private String _profession;
        private int _adSourceID;
        private int _promoID;
        private String _lostReason;
        private String _cMCreatedBy;
        private String _cMEditedBy;
        private Byte _cMViewingRights;
        private String _affiliation;
        private Byte _prospectOutlook;
        private int _yearlyVolume;
        private String _insertedBy;
        /// <summary>
        /// The two audit timestamps are nullable because Init reads them through
        /// SqlHelper.GetNullableDate. Init sets this field together with LastChangedDateTime, the
        /// property whose value the UPDATE's WHERE clause compares against the stored row.
        /// </summary>
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private Double _commSplitPerc;
        private int _owner;
        private Boolean _inheritMainSoldTo;
        private int _ownerID;
        private Boolean _memberClientCredit;
        private String _lMSID;
        private Boolean _noBatchInvoice;
        private int _eDIExportType;
        private String _statementEMail;
        private String _materialsEmail;
        private Boolean _allowCalls;
        private Boolean _creditHold;
        private int _holdTypeSeqNum;
        private String _certType;
        /// <summary>
        /// Set by PreSave on each save and read by PropagateNameNumberChanges after a successful
        /// write. On update they record whether the stored Cust_Name (company naming), Bus_Sold
        /// (business naming) or Cust_Name regardless of naming, each together with the telephone,
        /// differs from the current values; on insert one of the first two is chosen by naming mode
        /// and the third is always set.
        /// </summary>
        private Boolean _custNameNumberChange;
        private Boolean _busCustNameNumberChange;
        private Boolean _custForProjectOnlyChange;
        #endregion

        #region Constructor/Finalizer
        /// <summary>
        /// Initializes every cache field and its property to the same empty value, so nothing
        /// counts as changed yet, then lets AddOnInit apply configured defaults. The copy and
        /// reader constructors chain here, so they also run AddOnInit's configuration reads before
        /// overwriting the values.
        /// </summary>
        public Customer()
            : base()
        {
            // Each chained assignment sets the property first and then the field from it. SeqNum 0
            // makes ExistsInDatabase false, so a new instance is inserted on its first Save.
            this._seqNum = this.SeqNum = 0;
            this._cust_Name = this.Cust_Name = "";
            this._cust_Addr1 = this.Cust_Addr1 = "";
            this._cust_Addr2 = this.Cust_Addr2 = "";
            this._city = this.City = "";
            this._state = this.State = "";
            this._zip = this.Zip = "";
            this._country = this.Country = "";
            this._ship_Name = this.Ship_Name = "";
            this._ship_Addr1 = this.Ship_Addr1 = "";
            this._ship_Addr2 = this.Ship_Addr2 = "";
            this._ship_City = this.Ship_City = "";
            this._ship_State = this.Ship_State = "";
            this._ship_Zip = this.Ship_Zip = "";
            this._ship_Country = this.Ship_Country = "";
            this._ship_Via = this.Ship_Via = "";
            this._telephone1 = this.Telephone1 = "";
            this._telephone2 = this.Telephone2 = "";
            this._telephone3 = this.Telephone3 = "";
            this._salesman1 = this.Salesman1 = "";
            this._salesman2 = this.Salesman2 = "";
            this._account_ID = this.Account_ID = "";
            this._tax_ID = this.Tax_ID = "";
            this._contact1 = this.Contact1 = "";
            this._contact2 = this.Contact2 = "";
            this._credit_Limit = this.Credit_Limit = 0.00;
            this._cust_Type = this.Cust_Type = 0;
            this._customerID = this.CustomerID = "";
            this._terms = this.Terms = "";
            this._change = this.Change = 0.00;
            this._requirePO = this.RequirePO = false;
            this._termDays = this.TermDays = 0;
            this._temp = this.Temp = false;
            this._status = this.Status = false;
            this._p_Type = this.P_Type = "";
            this._classification = this.Classification = "";
            this._sal_Sold = this.Sal_Sold = "";
            this._bus_Sold = this.Bus_Sold = "";
            this._sal_Ship = this.Sal_Ship = "";
            this._bus_Ship = this.Bus_Ship = "";
            this._eMail = this.EMail = "";
            this._tele4 = this.Tele4 = "";
            this._extension = this.Extension = "";
            this._tele5 = this.Tele5 = "";
            this._referringMember = this.ReferringMember = 0;
            this._pSMemberNumber = this.PSMemberNumber = 0;
            // Dates start as null; on insert that null is passed as is to SqlHelper.AddWithValue
            // for the column.
            this._renewalDate = this.RenewalDate = null;
            this._source = this.Source = "";
            this._sS_FEIN = this.SS_FEIN = "";
            this._dL = this.DL = "";
            this._dL_State = this.DL_State = "";
            this._dOB = this.DOB = null;
            this._taxType = this.TaxType = "";
            this._taxID = this.TaxID = "";
            this._busCard = this.BusCard = false;
            this._allowMail = this.AllowMail = false;
            this._priceLevel = this.PriceLevel = 0;
            this._default_Installer = this.Default_Installer = 0;
            this._dateEntered = this.DateEntered = null;
            this._dateEdited = this.DateEdited = null;
            this._install_Status = this.Install_Status = "";
            this._installer = this.Installer = false;
            this._service1 = this.Service1 = false;
            this._service2 = this.Service2 = false;
            this._service3 = this.Service3 = false;
            this._service4 = this.Service4 = false;
            this._service5 = this.Service5 = false;
            this._service6 = this.Service6 = false;
            this._service7 = this.Service7 = false;
            this._service8 = this.Service8 = false;
            this._service9 = this.Service9 = false;
            this._service10 = this.Service10 = false;
            this._memberSince = this.MemberSince = null;
            this._lastOrderDate = this.LastOrderDate = null;
            this._lastDelDate = this.LastDelDate = null;
            this._taxExpireDate = this.TaxExpireDate = null;
            this._renewalAmt = this.RenewalAmt = 0.00;
            this._exportSoldBus = this.ExportSoldBus = "";
            this._exportShipBus = this.ExportShipBus = "";
            this._recurSeqNum = this.RecurSeqNum = 0;
            this._referralCalc = this.ReferralCalc = "";
            this._user1 = this.User1 = "";
            this._user2 = this.User2 = "";
            this._storeCode = this.StoreCode = 0;
            this._cMRecord = this.CMRecord = false;
            this._cMProspect = this.CMProspect = 0;
            this._cMSource = this.CMSource = "";
            this._cMLocationID = this.CMLocationID = 0;
            this._gender = this.Gender = "";
            this._ageGroup = this.AgeGroup = "";
            this._maritalStatus = this.MaritalStatus = "";
            this._children = this.Children = 0;
            this._profession = this.Profession = "";
            this._adSourceID = this.AdSourceID = 0;
            this._promoID = this.PromoID = 0;
            this._lostReason = this.LostReason = "";
            this._cMCreatedBy = this.CMCreatedBy = "";
            this._cMEditedBy = this.CMEditedBy = "";
            this._cMViewingRights = this.CMViewingRights = 0;
            this._affiliation = this.Affiliation = "";
            this._prospectOutlook = this.ProspectOutlook = 0;
            this._yearlyVolume = this.YearlyVolume = 0;
            this._insertedBy = this.InsertedBy = "";
            // The audit values start null or empty and Save never writes them; after a save,
            // Refresh loads whatever the database holds for them.
            this._insertedDateTime = this.InsertedDateTime = null;
            this._lastChangedBy = this.LastChangedBy = "";
            this._lastChangedDateTime = this.LastChangedDateTime = null;
            this._commSplitPerc = this.CommSplitPerc = 0.00;
            this._owner = this.Owner = 0;
            this._inheritMainSoldTo = this.InheritMainSoldTo = false;
            this._ownerID = this.OwnerID = 0;
            this._memberClientCredit = this.MemberClientCredit = false;
            this._lMSID = this.LMSID = "";
            this._noBatchInvoice = this.NoBatchInvoice = false;
            this._eDIExportType = this.EDIExportType = 0;
            this._statementEMail = this.StatementEMail = "";
            this._materialsEmail = this.MaterialsEmail = "";
            this._allowCalls = this.AllowCalls = false;
            this._creditHold = this.CreditHold = false;
            this._holdTypeSeqNum = this.HoldTypeSeqNum = 0;
            this._certType = this.CertType = "";

            // Must run after the defaults above: AddOnInit(true) overwrites Status, PriceLevel,
            // P_Type, CMProspect, both export flags, AllowMail and AllowCalls on the properties
            // only. Their caches keep the blank values, which makes no difference to an insert
            // because the INSERT writes every column regardless of the caches.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another customer. With clearPrimaryKey left true the copy keeps SeqNum 0, so its
        /// first Save inserts a new row; with false it takes the source's SeqNum and saves as an
        /// update of that row. A null source leaves the object exactly as the default constructor
        /// made it.
        /// </summary>
        public Customer(Customer customer, bool clearPrimaryKey = true)
            : this()
        {
            if (customer != null)
            {
                if (!clearPrimaryKey)
                {
                    // Only here does a copy get the source's key. LastChangedDateTime is copied
                    // further down, so an update saved from this copy is guarded by the source's
                    // concurrency value.
                    this.SeqNum = this._seqNum = customer.SeqNum;
                }
                // Both property and cache receive the source's current property value, not the
                // source's cache, so edits the source had not saved count as already stored in the
                // copy, and a later Save on the copy writes only what changes after copying.
                this.Cust_Name = this._cust_Name = customer.Cust_Name;
                this.Cust_Addr1 = this._cust_Addr1 = customer.Cust_Addr1;
                this.Cust_Addr2 = this._cust_Addr2 = customer.Cust_Addr2;
                this.City = this._city = customer.City;
                this.State = this._state = customer.State;
                this.Zip = this._zip = customer.Zip;
                this.Country = this._country = customer.Country;
                this.Ship_Name = this._ship_Name = customer.Ship_Name;
                this.Ship_Addr1 = this._ship_Addr1 = customer.Ship_Addr1;
                this.Ship_Addr2 = this._ship_Addr2 = customer.Ship_Addr2;
                this.Ship_City = this._ship_City = customer.Ship_City;
                this.Ship_State = this._ship_State = customer.Ship_State;
                this.Ship_Zip = this._ship_Zip = customer.Ship_Zip;
                this.Ship_Country = this._ship_Country = customer.Ship_Country;
                this.Ship_Via = this._ship_Via = customer.Ship_Via;
                this.Telephone1 = this._telephone1 = customer.Telephone1;
                this.Telephone2 = this._telephone2 = customer.Telephone2;
                this.Telephone3 = this._telephone3 = customer.Telephone3;
                this.Salesman1 = this._salesman1 = customer.Salesman1;
                this.Salesman2 = this._salesman2 = customer.Salesman2;
                this.Account_ID = this._account_ID = customer.Account_ID;
                this.Tax_ID = this._tax_ID = customer.Tax_ID;
                this.Contact1 = this._contact1 = customer.Contact1;
                this.Contact2 = this._contact2 = customer.Contact2;
                this.Credit_Limit = this._credit_Limit = customer.Credit_Limit;
                this.Cust_Type = this._cust_Type = customer.Cust_Type;
                this.CustomerID = this._customerID = customer.CustomerID;
                this.Terms = this._terms = customer.Terms;
                this.Change = this._change = customer.Change;
                this.RequirePO = this._requirePO = customer.RequirePO;
                this.TermDays = this._termDays = customer.TermDays;
                this.Temp = this._temp = customer.Temp;
                this.Status = this._status = customer.Status;
                this.P_Type = this._p_Type = customer.P_Type;
                this.Classification = this._classification = customer.Classification;
                this.Sal_Sold = this._sal_Sold = customer.Sal_Sold;
                this.Bus_Sold = this._bus_Sold = customer.Bus_Sold;
                this.Sal_Ship = this._sal_Ship = customer.Sal_Ship;
                this.Bus_Ship = this._bus_Ship = customer.Bus_Ship;
                this.EMail = this._eMail = customer.EMail;
                this.Tele4 = this._tele4 = customer.Tele4;
                this.Extension = this._extension = customer.Extension;
                this.Tele5 = this._tele5 = customer.Tele5;
                this.ReferringMember = this._referringMember = customer.ReferringMember;
                this.PSMemberNumber = this._pSMemberNumber = customer.PSMemberNumber;
                // Date values are copied by reference, so the copy and the source share the same
                // Date objects.
                this.RenewalDate = this._renewalDate = customer.RenewalDate;
                this.Source = this._source = customer.Source;
                this.SS_FEIN = this._sS_FEIN = customer.SS_FEIN;
                this.DL = this._dL = customer.DL;
                this.DL_State = this._dL_State = customer.DL_State;
                this.DOB = this._dOB = customer.DOB;
                this.TaxType = this._taxType = customer.TaxType;
                this.TaxID = this._taxID = customer.TaxID;
                this.BusCard = this._busCard = customer.BusCard;
                this.AllowMail = this._allowMail = customer.AllowMail;
                this.PriceLevel = this._priceLevel = customer.PriceLevel;
                this.Default_Installer = this._default_Installer = customer.Default_Installer;
                this.DateEntered = this._dateEntered = customer.DateEntered;
                this.DateEdited = this._dateEdited = customer.DateEdited;
                this.Install_Status = this._install_Status = customer.Install_Status;
                this.Installer = this._installer = customer.Installer;
                this.Service1 = this._service1 = customer.Service1;
                this.Service2 = this._service2 = customer.Service2;
                this.Service3 = this._service3 = customer.Service3;
                this.Service4 = this._service4 = customer.Service4;
                this.Service5 = this._service5 = customer.Service5;
                this.Service6 = this._service6 = customer.Service6;
                this.Service7 = this._service7 = customer.Service7;
                this.Service8 = this._service8 = customer.Service8;
                this.Service9 = this._service9 = customer.Service9;
                this.Service10 = this._service10 = customer.Service10;
                this.MemberSince = this._memberSince = customer.MemberSince;
                this.LastOrderDate = this._lastOrderDate = customer.LastOrderDate;
                this.LastDelDate = this._lastDelDate = customer.LastDelDate;
                this.TaxExpireDate = this._taxExpireDate = customer.TaxExpireDate;
                this.RenewalAmt = this._renewalAmt = customer.RenewalAmt;
                this.ExportSoldBus = this._exportSoldBus = customer.ExportSoldBus;
                this.ExportShipBus = this._exportShipBus = customer.ExportShipBus;
                this.RecurSeqNum = this._recurSeqNum = customer.RecurSeqNum;
                this.ReferralCalc = this._referralCalc = customer.ReferralCalc;
                this.User1 = this._user1 = customer.User1;
                this.User2 = this._user2 = customer.User2;
                this.StoreCode = this._storeCode = customer.StoreCode;
                this.CMRecord = this._cMRecord = customer.CMRecord;
                this.CMProspect = this._cMProspect = customer.CMProspect;
                this.CMSource = this._cMSource = customer.CMSource;
                this.CMLocationID = this._cMLocationID = customer.CMLocationID;
                this.Gender = this._gender = customer.Gender;
                this.AgeGroup = this._ageGroup = customer.AgeGroup;
                this.MaritalStatus = this._maritalStatus = customer.MaritalStatus;
                this.Children = this._children = customer.Children;
                this.Profession = this._profession = customer.Profession;
                this.AdSourceID = this._adSourceID = customer.AdSourceID;
                this.PromoID = this._promoID = customer.PromoID;
                this.LostReason = this._lostReason = customer.LostReason;
                this.CMCreatedBy = this._cMCreatedBy = customer.CMCreatedBy;
                this.CMEditedBy = this._cMEditedBy = customer.CMEditedBy;
                this.CMViewingRights = this._cMViewingRights = customer.CMViewingRights;
                this.Affiliation = this._affiliation = customer.Affiliation;
                this.ProspectOutlook = this._prospectOutlook = customer.ProspectOutlook;
                this.YearlyVolume = this._yearlyVolume = customer.YearlyVolume;
                this.InsertedBy = this._insertedBy = customer.InsertedBy;
                // The audit values are copied too, even though Save never writes them;
                // InsertedDateTime and LastChangedDateTime are nullable and copy as they are.
                this.InsertedDateTime = this._insertedDateTime = customer.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = customer.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = customer.LastChangedDateTime;
                this.CommSplitPerc = this._commSplitPerc = customer.CommSplitPerc;
                this.Owner = this._owner = customer.Owner;
                this.InheritMainSoldTo = this._inheritMainSoldTo = customer.InheritMainSoldTo;
                this.OwnerID = this._ownerID = customer.OwnerID;
                this.MemberClientCredit = this._memberClientCredit = customer.MemberClientCredit;
                this.LMSID = this._lMSID = customer.LMSID;
                this.NoBatchInvoice = this._noBatchInvoice = customer.NoBatchInvoice;
                this.EDIExportType = this._eDIExportType = customer.EDIExportType;
                this.StatementEMail = this._statementEMail = customer.StatementEMail;
                this.MaterialsEmail = this._materialsEmail = customer.MaterialsEmail;
                this.AllowCalls = this._allowCalls = customer.AllowCalls;
                this.CreditHold = this._creditHold = customer.CreditHold;
                this.HoldTypeSeqNum = this._holdTypeSeqNum = customer.HoldTypeSeqNum;
                this.CertType = this._certType = customer.CertType;

                // This class's AddOnInit acts only on true, so this call leaves the copied values
                // untouched.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds a customer from the current row of a reader the caller has already positioned;
        /// the row must follow BASE_QUERY's column order. The default constructor runs first, then
        /// Init replaces every value, so the configured defaults from AddOnInit(true) never survive
        /// for a loaded row.
        /// </summary>
        internal Customer(SqlDataReader rs)
            : this()
        {
            Init(rs);
            // With false, AddOnInit does nothing in this class, so the loaded values stand.
            AddOnInit(false);
        }

        /// <summary>
        /// Reads all 120 columns by ordinal into each property and its cache, which is why a
        /// freshly loaded or refreshed customer has no pending changes. The order must match
        /// BASE_QUERY exactly. SqlDataReader's GetString, GetInt32, GetDouble and GetByte throw on
        /// a database NULL, so only ordinals 103 and 105 tolerate NULL; any other NULL column makes
        /// Init throw, which the callers in this class catch.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // SeqNum comes first, at ordinal 0, and becomes the key every later Save, Refresh,
            // Delete and interface member uses.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.Cust_Name = this._cust_Name = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.Cust_Addr1 = this._cust_Addr1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.Cust_Addr2 = this._cust_Addr2 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.City = this._city = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.State = this._state = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.Zip = this._zip = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.Country = this._country = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.Ship_Name = this._ship_Name = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.Ship_Addr1 = this._ship_Addr1 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.Ship_Addr2 = this._ship_Addr2 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.Ship_City = this._ship_City = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            this.Ship_State = this._ship_State = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.Ship_Zip = this._ship_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.Ship_Country = this._ship_Country = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.Ship_Via = this._ship_Via = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            this.Telephone1 = this._telephone1 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.Telephone2 = this._telephone2 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            this.Telephone3 = this._telephone3 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            this.Salesman1 = this._salesman1 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            this.Salesman2 = this._salesman2 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            this.Account_ID = this._account_ID = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            this.Tax_ID = this._tax_ID = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            this.Contact1 = this._contact1 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            this.Contact2 = this._contact2 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            // Credit_Limit, Change, RenewalAmt and CommSplitPerc are read with GetDouble, which
            // requires the column to arrive as a SQL float; any other SQL type makes the call
            // throw.
            this.Credit_Limit = this._credit_Limit = rs.GetDouble(25);
            this.Cust_Type = this._cust_Type = rs.GetInt32(26);
            this.CustomerID = this._customerID = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            this.Terms = this._terms = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            this.Change = this._change = rs.GetDouble(29);
            // Flag columns arrive as single bytes and become bool through Utilities.ConvertType
            // with false as the fallback argument; Save writes them back as bool through
            // SqlHelper.AddWithValue.
            this.RequirePO = this._requirePO = Utilities.ConvertType<Boolean>(rs.GetByte(30), false);
            this.TermDays = this._termDays = rs.GetInt32(31);
            this.Temp = this._temp = Utilities.ConvertType<Boolean>(rs.GetByte(32), false);
            this.Status = this._status = Utilities.ConvertType<Boolean>(rs.GetByte(33), false);
            this.P_Type = this._p_Type = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            this.Classification = this._classification = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            this.Sal_Sold = this._sal_Sold = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            this.Bus_Sold = this._bus_Sold = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            this.Sal_Ship = this._sal_Ship = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            this.Bus_Ship = this._bus_Ship = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            this.EMail = this._eMail = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            this.Tele4 = this._tele4 = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            this.Extension = this._extension = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            this.Tele5 = this._tele5 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            this.ReferringMember = this._referringMember = rs.GetInt32(44);
            this.PSMemberNumber = this._pSMemberNumber = rs.GetInt32(45);
            // Date columns are read with GetString and parsed by Date.DateFromString, so these
            // columns hold text rather than a SQL date type.
            this.RenewalDate = this._renewalDate = Date.DateFromString(rs.GetString(46));
            this.Source = this._source = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            this.SS_FEIN = this._sS_FEIN = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            this.DL = this._dL = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            this.DL_State = this._dL_State = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            this.DOB = this._dOB = Date.DateFromString(rs.GetString(51));
            this.TaxType = this._taxType = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            this.TaxID = this._taxID = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            this.BusCard = this._busCard = Utilities.ConvertType<Boolean>(rs.GetByte(54), false);
            this.AllowMail = this._allowMail = Utilities.ConvertType<Boolean>(rs.GetByte(55), false);
            this.PriceLevel = this._priceLevel = rs.GetInt32(56);
            this.Default_Installer = this._default_Installer = rs.GetInt32(57);
            this.DateEntered = this._dateEntered = Date.DateFromString(rs.GetString(58));
            this.DateEdited = this._dateEdited = Date.DateFromString(rs.GetString(59));
            this.Install_Status = this._install_Status = Utilities.EvalStringIgnoreTab(rs.GetString(60));
            this.Installer = this._installer = Utilities.ConvertType<Boolean>(rs.GetByte(61), false);
            this.Service1 = this._service1 = Utilities.ConvertType<Boolean>(rs.GetByte(62), false);
            this.Service2 = this._service2 = Utilities.ConvertType<Boolean>(rs.GetByte(63), false);
            this.Service3 = this._service3 = Utilities.ConvertType<Boolean>(rs.GetByte(64), false);
            this.Service4 = this._service4 = Utilities.ConvertType<Boolean>(rs.GetByte(65), false);
            this.Service5 = this._service5 = Utilities.ConvertType<Boolean>(rs.GetByte(66), false);
            this.Service6 = this._service6 = Utilities.ConvertType<Boolean>(rs.GetByte(67), false);
            this.Service7 = this._service7 = Utilities.ConvertType<Boolean>(rs.GetByte(68), false);
            this.Service8 = this._service8 = Utilities.ConvertType<Boolean>(rs.GetByte(69), false);
            this.Service9 = this._service9 = Utilities.ConvertType<Boolean>(rs.GetByte(70), false);
            this.Service10 = this._service10 = Utilities.ConvertType<Boolean>(rs.GetByte(71), false);
            this.MemberSince = this._memberSince = Date.DateFromString(rs.GetString(72));
            this.LastOrderDate = this._lastOrderDate = Date.DateFromString(rs.GetString(73));
            this.LastDelDate = this._lastDelDate = Date.DateFromString(rs.GetString(74));
            this.TaxExpireDate = this._taxExpireDate = Date.DateFromString(rs.GetString(75));
            this.RenewalAmt = this._renewalAmt = rs.GetDouble(76);
            this.ExportSoldBus = this._exportSoldBus = Utilities.EvalStringIgnoreTab(rs.GetString(77));
            this.ExportShipBus = this._exportShipBus = Utilities.EvalStringIgnoreTab(rs.GetString(78));
            this.RecurSeqNum = this._recurSeqNum = rs.GetInt32(79);
            this.ReferralCalc = this._referralCalc = Utilities.EvalStringIgnoreTab(rs.GetString(80));
            this.User1 = this._user1 = Utilities.EvalStringIgnoreTab(rs.GetString(81));
            this.User2 = this._user2 = Utilities.EvalStringIgnoreTab(rs.GetString(82));
            this.StoreCode = this._storeCode = rs.GetInt32(83);
            this.CMRecord = this._cMRecord = Utilities.ConvertType<Boolean>(rs.GetByte(84), false);
            // CMProspect, CMViewingRights and ProspectOutlook are kept as raw bytes; ProspectFlag
            // casts the first of them to and from its enum.
            this.CMProspect = this._cMProspect = rs.GetByte(85);
            this.CMSource = this._cMSource = Utilities.EvalStringIgnoreTab(rs.GetString(86));
            this.CMLocationID = this._cMLocationID = rs.GetInt32(87);
            this.Gender = this._gender = Utilities.EvalStringIgnoreTab(rs.GetString(88));
            this.AgeGroup = this._ageGroup = Utilities.EvalStringIgnoreTab(rs.GetString(89));
            this.MaritalStatus = this._maritalStatus = Utilities.EvalStringIgnoreTab(rs.GetString(90));
            this.Children = this._children = rs.GetInt32(91);
            this.Profession = this._profession = Utilities.EvalStringIgnoreTab(rs.GetString(92));
            this.AdSourceID = this._adSourceID = rs.GetInt32(93);
            this.PromoID = this._promoID = rs.GetInt32(94);
            this.LostReason = this._lostReason = Utilities.EvalStringIgnoreTab(rs.GetString(95));
            this.CMCreatedBy = this._cMCreatedBy = Utilities.EvalStringIgnoreTab(rs.GetString(96));
            this.CMEditedBy = this._cMEditedBy = Utilities.EvalStringIgnoreTab(rs.GetString(97));
            this.CMViewingRights = this._cMViewingRights = rs.GetByte(98);
            this.Affiliation = this._affiliation = Utilities.EvalStringIgnoreTab(rs.GetString(99));
            this.ProspectOutlook = this._prospectOutlook = rs.GetByte(100);
            this.YearlyVolume = this._yearlyVolume = rs.GetInt32(101);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(102));
            // Only the two audit timestamps go through SqlHelper.GetNullableDate, the only columns
            // here where NULL is expected; the LastChangedDateTime read here is the value the next
            // UPDATE's WHERE clause must find in the row.
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 103);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(104));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 105);
            this.CommSplitPerc = this._commSplitPerc = rs.GetDouble(106);
            this.Owner = this._owner = rs.GetInt32(107);
            this.InheritMainSoldTo = this._inheritMainSoldTo = Utilities.ConvertType<Boolean>(rs.GetByte(108), false);
            this.OwnerID = this._ownerID = rs.GetInt32(109);
            this.MemberClientCredit = this._memberClientCredit = Utilities.ConvertType<Boolean>(rs.GetByte(110), false);
            this.LMSID = this._lMSID = Utilities.EvalStringIgnoreTab(rs.GetString(111));
            this.NoBatchInvoice = this._noBatchInvoice = Utilities.ConvertType<Boolean>(rs.GetByte(112), false);
            this.EDIExportType = this._eDIExportType = rs.GetInt32(113);
            this.StatementEMail = this._statementEMail = Utilities.EvalStringIgnoreTab(rs.GetString(114));
            this.MaterialsEmail = this._materialsEmail = Utilities.EvalStringIgnoreTab(rs.GetString(115));
            this.AllowCalls = this._allowCalls = Utilities.ConvertType<Boolean>(rs.GetByte(116), false);
            this.CreditHold = this._creditHold = Utilities.ConvertType<Boolean>(rs.GetByte(117), false);
            this.HoldTypeSeqNum = this._holdTypeSeqNum = rs.GetInt32(118);
            // CertType is the last ordinal, 119; a column appended to BASE_QUERY would take
            // ordinal 120 and need its own line here.
            this.CertType = this._certType = Utilities.EvalStringIgnoreTab(rs.GetString(119));
        }

        /// <summary>
        /// Overwrites this customer's properties with another's, leaving SeqNum and every cache
        /// field as they are. A following Save on a stored customer therefore writes each merged
        /// value that differs from the cache, while the row it targets stays this customer's own.
        /// </summary>
        public void Merge(Customer customer)
        {
            if (customer != null)
            {
                this.Cust_Name = customer.Cust_Name;
                this.Cust_Addr1 = customer.Cust_Addr1;
                this.Cust_Addr2 = customer.Cust_Addr2;
                this.City = customer.City;
                this.State = customer.State;
                this.Zip = customer.Zip;
                this.Country = customer.Country;
                this.Ship_Name = customer.Ship_Name;
                this.Ship_Addr1 = customer.Ship_Addr1;
                this.Ship_Addr2 = customer.Ship_Addr2;
                this.Ship_City = customer.Ship_City;
                this.Ship_State = customer.Ship_State;
                this.Ship_Zip = customer.Ship_Zip;
                this.Ship_Country = customer.Ship_Country;
                this.Ship_Via = customer.Ship_Via;
                this.Telephone1 = customer.Telephone1;
                this.Telephone2 = customer.Telephone2;
                this.Telephone3 = customer.Telephone3;
                this.Salesman1 = customer.Salesman1;
                this.Salesman2 = customer.Salesman2;
                this.Account_ID = customer.Account_ID;
                this.Tax_ID = customer.Tax_ID;
                this.Contact1 = customer.Contact1;
                this.Contact2 = customer.Contact2;
                this.Credit_Limit = customer.Credit_Limit;
                this.Cust_Type = customer.Cust_Type;
                this.CustomerID = customer.CustomerID;
                this.Terms = customer.Terms;
                this.Change = customer.Change;
                this.RequirePO = customer.RequirePO;
                this.TermDays = customer.TermDays;
                this.Temp = customer.Temp;
                this.Status = customer.Status;
                this.P_Type = customer.P_Type;
                this.Classification = customer.Classification;
                this.Sal_Sold = customer.Sal_Sold;
                this.Bus_Sold = customer.Bus_Sold;
                this.Sal_Ship = customer.Sal_Ship;
                this.Bus_Ship = customer.Bus_Ship;
                this.EMail = customer.EMail;
                this.Tele4 = customer.Tele4;
                this.Extension = customer.Extension;
                this.Tele5 = customer.Tele5;
                this.ReferringMember = customer.ReferringMember;
                this.PSMemberNumber = customer.PSMemberNumber;
                this.RenewalDate = customer.RenewalDate;
                this.Source = customer.Source;
                this.SS_FEIN = customer.SS_FEIN;
                this.DL = customer.DL;
                this.DL_State = customer.DL_State;
                this.DOB = customer.DOB;
                this.TaxType = customer.TaxType;
                this.TaxID = customer.TaxID;
                this.BusCard = customer.BusCard;
                this.AllowMail = customer.AllowMail;
                this.PriceLevel = customer.PriceLevel;
                this.Default_Installer = customer.Default_Installer;
                this.DateEntered = customer.DateEntered;
                this.DateEdited = customer.DateEdited;
                this.Install_Status = customer.Install_Status;
                this.Installer = customer.Installer;
                this.Service1 = customer.Service1;
                this.Service2 = customer.Service2;
                this.Service3 = customer.Service3;
                this.Service4 = customer.Service4;
                this.Service5 = customer.Service5;
                this.Service6 = customer.Service6;
                this.Service7 = customer.Service7;
                this.Service8 = customer.Service8;
                this.Service9 = customer.Service9;
                this.Service10 = customer.Service10;
                this.MemberSince = customer.MemberSince;
                this.LastOrderDate = customer.LastOrderDate;
                this.LastDelDate = customer.LastDelDate;
                this.TaxExpireDate = customer.TaxExpireDate;
                this.RenewalAmt = customer.RenewalAmt;
                this.ExportSoldBus = customer.ExportSoldBus;
                this.ExportShipBus = customer.ExportShipBus;
                this.RecurSeqNum = customer.RecurSeqNum;
                this.ReferralCalc = customer.ReferralCalc;
                this.User1 = customer.User1;
                this.User2 = customer.User2;
                this.StoreCode = customer.StoreCode;
                this.CMRecord = customer.CMRecord;
                this.CMProspect = customer.CMProspect;
                this.CMSource = customer.CMSource;
                this.CMLocationID = customer.CMLocationID;
                this.Gender = customer.Gender;
                this.AgeGroup = customer.AgeGroup;
                this.MaritalStatus = customer.MaritalStatus;
                this.Children = customer.Children;
                this.Profession = customer.Profession;
                this.AdSourceID = customer.AdSourceID;
                this.PromoID = customer.PromoID;
                this.LostReason = customer.LostReason;
                this.CMCreatedBy = customer.CMCreatedBy;
                this.CMEditedBy = customer.CMEditedBy;
                this.CMViewingRights = customer.CMViewingRights;
                this.Affiliation = customer.Affiliation;
                this.ProspectOutlook = customer.ProspectOutlook;
                this.YearlyVolume = customer.YearlyVolume;
                this.InsertedBy = customer.InsertedBy;
                this.InsertedDateTime = customer.InsertedDateTime;
                this.LastChangedBy = customer.LastChangedBy;
                // The audit properties are copied through their internal setters. Save never
                // writes them, but the LastChangedDateTime taken from the other customer replaces
                // the value the UPDATE's WHERE clause compares, so the next update applies only if
                // that value matches the stored row.
                this.LastChangedDateTime = customer.LastChangedDateTime;
                this.CommSplitPerc = customer.CommSplitPerc;
                this.Owner = customer.Owner;
                this.InheritMainSoldTo = customer.InheritMainSoldTo;
                this.OwnerID = customer.OwnerID;
                this.MemberClientCredit = customer.MemberClientCredit;
                this.LMSID = customer.LMSID;
                this.NoBatchInvoice = customer.NoBatchInvoice;
                this.EDIExportType = customer.EDIExportType;
                this.StatementEMail = customer.StatementEMail;
                this.MaterialsEmail = customer.MaterialsEmail;
                this.AllowCalls = customer.AllowCalls;
                this.CreditHold = customer.CreditHold;
                this.HoldTypeSeqNum = customer.HoldTypeSeqNum;
                this.CertType = customer.CertType;
            }
            // Runs even when customer is null; with false it changes nothing in this class.
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The identity key: 0 until the first successful insert, settable only from within the
        /// assembly, and the basis of ExistsInDatabase, Equals, GetHashCode and every interface key
        /// below.
        /// </summary>
        public int SeqNum { get; internal set; }
        public String Cust_Name { get; set; }
        public String Cust_Addr1 { get; set; }
        public String Cust_Addr2 { get; set; }
        public String City { get; set; }
        public String State { get; set; }
        public String Zip { get; set; }
        public String Country { get; set; }
        public String Ship_Name { get; set; }
        public String Ship_Addr1 { get; set; }
        public String Ship_Addr2 { get; set; }
        public String Ship_City { get; set; }
        public String Ship_State { get; set; }
        public String Ship_Zip { get; set; }
        public String Ship_Country { get; set; }
        public String Ship_Via { get; set; }
        public String Telephone1 { get; set; }
        public String Telephone2 { get; set; }
        public String Telephone3 { get; set; }
        public String Salesman1 { get; set; }
        public String Salesman2 { get; set; }
        public String Account_ID { get; set; }
        public String Tax_ID { get; set; }
        public String Contact1 { get; set; }
        public String Contact2 { get; set; }
        public Double Credit_Limit { get; set; }
        public int Cust_Type { get; set; }
        public String CustomerID { get; set; }
        public String Terms { get; set; }
        public Double Change { get; set; }
        public Boolean RequirePO { get; set; }
        public int TermDays { get; set; }
        public Boolean Temp { get; set; }
        public Boolean Status { get; set; }
        public String P_Type { get; set; }
        public String Classification { get; set; }
        public String Sal_Sold { get; set; }
        public String Bus_Sold { get; set; }
        public String Sal_Ship { get; set; }
        public String Bus_Ship { get; set; }
        public String EMail { get; set; }
        public String Tele4 { get; set; }
        public String Extension { get; set; }
        public String Tele5 { get; set; }
        public int ReferringMember { get; set; }
        public int PSMemberNumber { get; set; }
        public Date RenewalDate { get; set; }
        public String Source { get; set; }
        public String SS_FEIN { get; set; }
        public String DL { get; set; }
        public String DL_State { get; set; }
        public Date DOB { get; set; }
        public String TaxType { get; set; }
        public String TaxID { get; set; }
        public Boolean BusCard { get; set; }
        public Boolean AllowMail { get; set; }
        public int PriceLevel { get; set; }
        public int Default_Installer { get; set; }
        public Date DateEntered { get; set; }
        public Date DateEdited { get; set; }
        public String Install_Status { get; set; }
        public Boolean Installer { get; set; }
        public Boolean Service1 { get; set; }
        public Boolean Service2 { get; set; }
        public Boolean Service3 { get; set; }
        public Boolean Service4 { get; set; }
        public Boolean Service5 { get; set; }
        public Boolean Service6 { get; set; }
        public Boolean Service7 { get; set; }
        public Boolean Service8 { get; set; }
        public Boolean Service9 { get; set; }
        public Boolean Service10 { get; set; }
        public Date MemberSince { get; set; }
        public Date LastOrderDate { get; set; }
        public Date LastDelDate { get; set; }
        public Date TaxExpireDate { get; set; }
        public Double RenewalAmt { get; set; }
        public String ExportSoldBus { get; set; }
        public String ExportShipBus { get; set; }
        public int RecurSeqNum { get; set; }
        public String ReferralCalc { get; set; }
        public String User1 { get; set; }
        public String User2 { get; set; }
        public int StoreCode { get; set; }
        public Boolean CMRecord { get; set; }
        public Byte CMProspect { get; set; }
        public String CMSource { get; set; }
        public int CMLocationID { get; set; }
        public String Gender { get; set; }
        public String AgeGroup { get; set; }
        public String MaritalStatus { get; set; }
        public int Children { get; set; }
        public String Profession { get; set; }
        public int AdSourceID { get; set; }
        public int PromoID { get; set; }
        public String LostReason { get; set; }
        public String CMCreatedBy { get; set; }
        public String CMEditedBy { get; set; }
        public Byte CMViewingRights { get; set; }
        public String Affiliation { get; set; }
        public Byte ProspectOutlook { get; set; }
        public int YearlyVolume { get; set; }
        /// <summary>
        /// The audit columns are settable only within the assembly. Save leaves them out of both
        /// the UPDATE blocks and the INSERT list, so their values reach this object only through
        /// Init or a copy.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public Double CommSplitPerc { get; set; }
        public int Owner { get; set; }
        public Boolean InheritMainSoldTo { get; set; }
        public int OwnerID { get; set; }
        public Boolean MemberClientCredit { get; set; }
        public String LMSID { get; set; }
        public Boolean NoBatchInvoice { get; set; }
        public int EDIExportType { get; set; }
        public String StatementEMail { get; set; }
        public String MaterialsEmail { get; set; }
        public Boolean AllowCalls { get; set; }
        public Boolean CreditHold { get; set; }
        public int HoldTypeSeqNum { get; set; }
        public String CertType { get; set; }
        #endregion

        #region AbstractModel Implementation
        /// <summary>
        /// A stored customer is recognised only by a nonzero SeqNum, which Save uses to choose
        /// UPDATE over INSERT. Delete resets SeqNum to 0, so a deleted instance saves as a new row.
        /// </summary>
        public override Boolean ExistsInDatabase
        {
            get
            {
                return this.SeqNum != 0;
            }
        }

        /// <summary>
        /// Exact opposite of ExistsInDatabase, e.g. true for a new Customer() whose SeqNum is 0.
        /// </summary>
        public override Boolean IsInsert
        {
            get
            {
                return (!this.ExistsInDatabase);
            }
        }

        public override String DefaultFriendlyIdentity
        {
            get
            {
                // The result is SeqNum's text, e.g. "0" when unsaved.
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Uses the table name, so every customer gets the same default friendly name.
        /// </summary>
        public override String DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Writes this customer to the database and reports the outcome in an OperationResponseList
        /// instead of throwing: exceptions from any step are caught, logged and recorded under
        /// "Save". Validation runs unless skipValidation is true; if the response reports an error
        /// after validation, nothing is written and PostSave does not run.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            OperationResponseList operationResponse = null;
            IDataValidator validator = null;
            try
            {
                // One command, obtained from DbLogon.SqlCommand and disposed at the end, carries
                // either the UPDATE or the INSERT; PreSave's checks and PostSave create commands
                // of their own.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    #region Update
                    // Update path, taken when SeqNum is nonzero.
                    if (this.ExistsInDatabase == true)
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the diff below. It queries the
                        // stored row to set the change flags while the database still holds the
                        // old name and phone, and it updates DateEdited and CMEditedBy, which then
                        // take part in the comparison like any other property. Its changes stay on
                        // the object even if validation then fails.
                        PreSave(operationResponse, skipValidation);

                        #region Validation
                        if (!skipValidation)
                        {
                            // A fresh CustomerValidator comes from GetDataValidator; its result is
                            // stored on the response before IsError is checked below.
                            validator = this.GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }
                        #endregion

                        #region Save
                        if (!operationResponse.IsError)
                        {
                            // first decides whether a comma precedes the next assignment; modified
                            // records whether any column was added, because an UPDATE with an
                            // empty SET list is not valid SQL.
                            bool first = true;
                            bool modified = false;

                            // The SET list grows below with one [Column]=@Column pair per property
                            // that differs from its cache, e.g. changing only City and Zip yields
                            // "UPDATE [dbo].[Customer] SET [City]=@City,[Zip]=@Zip WHERE ...",
                            // leaving every other column as stored.
                            command.CommandText = "UPDATE [dbo].[Customer] SET ";

                            #region Fields
                            // Each block follows one pattern: compare property with cache, append
                            // the assignment with a leading comma unless it is the first, add the
                            // parameter, and set both flags. String != compares by value, so a
                            // property set to an equal string does not count as a change.
                            if (this.Cust_Name != this._cust_Name)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Cust_Name]=@Cust_Name";
                                // Text parameters are typed VarChar with the column's size
                                // constant and pass through AbstractBaseModel.EvalSqlString with
                                // the flags false and true, the combination most string columns
                                // here use.
                                SqlHelper.AddWithValue(command, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Cust_Name));
                                modified = true;
                                first = false;
                            }

                            if (this.Cust_Addr1 != this._cust_Addr1)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Cust_Addr1]=@Cust_Addr1";
                                SqlHelper.AddWithValue(command, "@Cust_Addr1", SqlDbType.VarChar, CUST_ADDR1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Cust_Addr1));
                                modified = true;
                                first = false;
                            }

                            if (this.Cust_Addr2 != this._cust_Addr2)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Cust_Addr2]=@Cust_Addr2";
                                SqlHelper.AddWithValue(command, "@Cust_Addr2", SqlDbType.VarChar, CUST_ADDR2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Cust_Addr2));
                                modified = true;
                                first = false;
                            }

                            if (this.City != this._city)
                            {
                                command.CommandText += (first == false ? "," : "") + "[City]=@City";
                                SqlHelper.AddWithValue(command, "@City", SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.City));
                                modified = true;
                                first = false;
                            }

                            if (this.State != this._state)
                            {
                                command.CommandText += (first == false ? "," : "") + "[State]=@State";
                                SqlHelper.AddWithValue(command, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.State));
                                modified = true;
                                first = false;
                            }

                            if (this.Zip != this._zip)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Zip]=@Zip";
                                SqlHelper.AddWithValue(command, "@Zip", SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Zip));
                                modified = true;
                                first = false;
                            }

                            if (this.Country != this._country)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Country]=@Country";
                                SqlHelper.AddWithValue(command, "@Country", SqlDbType.VarChar, COUNTRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Country));
                                modified = true;
                                first = false;
                            }

                            if (this.Ship_Name != this._ship_Name)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Ship_Name]=@Ship_Name";
                                SqlHelper.AddWithValue(command, "@Ship_Name", SqlDbType.VarChar, SHIP_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Name));
                                modified = true;
                                first = false;
                            }

                            if (this.Ship_Addr1 != this._ship_Addr1)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Ship_Addr1]=@Ship_Addr1";
                                SqlHelper.AddWithValue(command, "@Ship_Addr1", SqlDbType.VarChar, SHIP_ADDR1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Addr1));
                                modified = true;
                                first = false;
                            }

                            if (this.Ship_Addr2 != this._ship_Addr2)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Ship_Addr2]=@Ship_Addr2";
                                SqlHelper.AddWithValue(command, "@Ship_Addr2", SqlDbType.VarChar, SHIP_ADDR2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Addr2));
                                modified = true;
                                first = false;
                            }

                            if (this.Ship_City != this._ship_City)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Ship_City]=@Ship_City";
                                SqlHelper.AddWithValue(command, "@Ship_City", SqlDbType.VarChar, SHIP_CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_City));
                                modified = true;
                                first = false;
                            }

                            if (this.Ship_State != this._ship_State)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Ship_State]=@Ship_State";
                                SqlHelper.AddWithValue(command, "@Ship_State", SqlDbType.VarChar, SHIP_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_State));
                                modified = true;
                                first = false;
                            }

                            if (this.Ship_Zip != this._ship_Zip)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Ship_Zip]=@Ship_Zip";
                                SqlHelper.AddWithValue(command, "@Ship_Zip", SqlDbType.VarChar, SHIP_ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Zip));
                                modified = true;
                                first = false;
                            }

                            if (this.Ship_Country != this._ship_Country)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Ship_Country]=@Ship_Country";
                                SqlHelper.AddWithValue(command, "@Ship_Country", SqlDbType.VarChar, SHIP_COUNTRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Country));
                                modified = true;
                                first = false;
                            }

                            if (this.Ship_Via != this._ship_Via)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Ship_Via]=@Ship_Via";
                                SqlHelper.AddWithValue(command, "@Ship_Via", SqlDbType.VarChar, SHIP_VIA_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Via));
                                modified = true;
                                first = false;
                            }

                            if (this.Telephone1 != this._telephone1)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Telephone1]=@Telephone1";
                                SqlHelper.AddWithValue(command, "@Telephone1", SqlDbType.VarChar, TELEPHONE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Telephone1));
                                modified = true;
                                first = false;
                            }

                            if (this.Telephone2 != this._telephone2)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Telephone2]=@Telephone2";
                                SqlHelper.AddWithValue(command, "@Telephone2", SqlDbType.VarChar, TELEPHONE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Telephone2));
                                modified = true;
                                first = false;
                            }

                            if (this.Telephone3 != this._telephone3)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Telephone3]=@Telephone3";
                                SqlHelper.AddWithValue(command, "@Telephone3", SqlDbType.VarChar, TELEPHONE3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Telephone3));
                                modified = true;
                                first = false;
                            }

                            if (this.Salesman1 != this._salesman1)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Salesman1]=@Salesman1";
                                SqlHelper.AddWithValue(command, "@Salesman1", SqlDbType.VarChar, SALESMAN1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Salesman1));
                                modified = true;
                                first = false;
                            }

                            if (this.Salesman2 != this._salesman2)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Salesman2]=@Salesman2";
                                SqlHelper.AddWithValue(command, "@Salesman2", SqlDbType.VarChar, SALESMAN2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Salesman2));
                                modified = true;
                                first = false;
                            }

                            if (this.Account_ID != this._account_ID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Account_ID]=@Account_ID";
                                SqlHelper.AddWithValue(command, "@Account_ID", SqlDbType.VarChar, ACCOUNT_ID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Account_ID));
                                modified = true;
                                first = false;
                            }

                            if (this.Tax_ID != this._tax_ID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Tax_ID]=@Tax_ID";
                                SqlHelper.AddWithValue(command, "@Tax_ID", SqlDbType.VarChar, TAX_ID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tax_ID));
                                modified = true;
                                first = false;
                            }

                            if (this.Contact1 != this._contact1)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Contact1]=@Contact1";
                                SqlHelper.AddWithValue(command, "@Contact1", SqlDbType.VarChar, CONTACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Contact1));
                                modified = true;
                                first = false;
                            }

                            if (this.Contact2 != this._contact2)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Contact2]=@Contact2";
                                SqlHelper.AddWithValue(command, "@Contact2", SqlDbType.VarChar, CONTACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Contact2));
                                modified = true;
                                first = false;
                            }

                            // Doubles are compared exactly, so any difference in value, however
                            // small, writes the column.
                            if (this.Credit_Limit != this._credit_Limit)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Credit_Limit]=@Credit_Limit";
                                // Numeric, boolean, byte and Date values use the AddWithValue
                                // overload without an explicit SQL type, leaving the parameter
                                // type to SqlHelper.
                                SqlHelper.AddWithValue(command, "@Credit_Limit", this.Credit_Limit);
                                modified = true;
                                first = false;
                            }

                            if (this.Cust_Type != this._cust_Type)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Cust_Type]=@Cust_Type";
                                SqlHelper.AddWithValue(command, "@Cust_Type", this.Cust_Type);
                                modified = true;
                                first = false;
                            }

                            if (this.CustomerID != this._customerID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CustomerID]=@CustomerID";
                                SqlHelper.AddWithValue(command, "@CustomerID", SqlDbType.VarChar, CUSTOMERID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustomerID));
                                modified = true;
                                first = false;
                            }

                            if (this.Terms != this._terms)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Terms]=@Terms";
                                SqlHelper.AddWithValue(command, "@Terms", SqlDbType.VarChar, TERMS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Terms));
                                modified = true;
                                first = false;
                            }

                            if (this.Change != this._change)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Change]=@Change";
                                SqlHelper.AddWithValue(command, "@Change", this.Change);
                                modified = true;
                                first = false;
                            }

                            if (this.RequirePO != this._requirePO)
                            {
                                command.CommandText += (first == false ? "," : "") + "[RequirePO]=@RequirePO";
                                SqlHelper.AddWithValue(command, "@RequirePO", this.RequirePO);
                                modified = true;
                                first = false;
                            }

                            if (this.TermDays != this._termDays)
                            {
                                command.CommandText += (first == false ? "," : "") + "[TermDays]=@TermDays";
                                SqlHelper.AddWithValue(command, "@TermDays", this.TermDays);
                                modified = true;
                                first = false;
                            }

                            if (this.Temp != this._temp)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Temp]=@Temp";
                                SqlHelper.AddWithValue(command, "@Temp", this.Temp);
                                modified = true;
                                first = false;
                            }

                            if (this.Status != this._status)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Status]=@Status";
                                SqlHelper.AddWithValue(command, "@Status", this.Status);
                                modified = true;
                                first = false;
                            }

                            if (this.P_Type != this._p_Type)
                            {
                                command.CommandText += (first == false ? "," : "") + "[P_Type]=@P_Type";
                                SqlHelper.AddWithValue(command, "@P_Type", SqlDbType.VarChar, P_TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.P_Type));
                                modified = true;
                                first = false;
                            }

                            if (this.Classification != this._classification)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Classification]=@Classification";
                                SqlHelper.AddWithValue(command, "@Classification", SqlDbType.VarChar, CLASSIFICATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Classification));
                                modified = true;
                                first = false;
                            }

                            if (this.Sal_Sold != this._sal_Sold)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Sal_Sold]=@Sal_Sold";
                                // Sal_Sold is one of four string columns, with Sal_Ship, EMail and
                                // AgeGroup, that pass false as EvalSqlString's second flag instead
                                // of true; the INSERT makes the same choice, so both paths send
                                // the value the same way.
                                SqlHelper.AddWithValue(command, "@Sal_Sold", SqlDbType.VarChar, SAL_SOLD_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Sal_Sold));
                                modified = true;
                                first = false;
                            }

                            if (this.Bus_Sold != this._bus_Sold)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Bus_Sold]=@Bus_Sold";
                                SqlHelper.AddWithValue(command, "@Bus_Sold", SqlDbType.VarChar, BUS_SOLD_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Bus_Sold));
                                modified = true;
                                first = false;
                            }

                            if (this.Sal_Ship != this._sal_Ship)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Sal_Ship]=@Sal_Ship";
                                SqlHelper.AddWithValue(command, "@Sal_Ship", SqlDbType.VarChar, SAL_SHIP_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Sal_Ship));
                                modified = true;
                                first = false;
                            }

                            if (this.Bus_Ship != this._bus_Ship)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Bus_Ship]=@Bus_Ship";
                                SqlHelper.AddWithValue(command, "@Bus_Ship", SqlDbType.VarChar, BUS_SHIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Bus_Ship));
                                modified = true;
                                first = false;
                            }

                            if (this.EMail != this._eMail)
                            {
                                command.CommandText += (first == false ? "," : "") + "[EMail]=@EMail";
                                SqlHelper.AddWithValue(command, "@EMail", SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.EMail));
                                modified = true;
                                first = false;
                            }

                            if (this.Tele4 != this._tele4)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Tele4]=@Tele4";
                                SqlHelper.AddWithValue(command, "@Tele4", SqlDbType.VarChar, TELE4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele4));
                                modified = true;
                                first = false;
                            }

                            if (this.Extension != this._extension)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Extension]=@Extension";
                                SqlHelper.AddWithValue(command, "@Extension", SqlDbType.VarChar, EXTENSION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Extension));
                                modified = true;
                                first = false;
                            }

                            if (this.Tele5 != this._tele5)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Tele5]=@Tele5";
                                SqlHelper.AddWithValue(command, "@Tele5", SqlDbType.VarChar, TELE5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele5));
                                modified = true;
                                first = false;
                            }

                            if (this.ReferringMember != this._referringMember)
                            {
                                command.CommandText += (first == false ? "," : "") + "[ReferringMember]=@ReferringMember";
                                SqlHelper.AddWithValue(command, "@ReferringMember", this.ReferringMember);
                                modified = true;
                                first = false;
                            }

                            if (this.PSMemberNumber != this._pSMemberNumber)
                            {
                                command.CommandText += (first == false ? "," : "") + "[PSMemberNumber]=@PSMemberNumber";
                                SqlHelper.AddWithValue(command, "@PSMemberNumber", this.PSMemberNumber);
                                modified = true;
                                first = false;
                            }

                            if (this.RenewalDate != this._renewalDate)
                            {
                                command.CommandText += (first == false ? "," : "") + "[RenewalDate]=@RenewalDate";
                                // RenewalDate and the other Date properties are passed as Date
                                // objects, null included when no date is set; turning them into
                                // the stored text is left to SqlHelper.AddWithValue.
                                SqlHelper.AddWithValue(command, "@RenewalDate", this.RenewalDate);
                                modified = true;
                                first = false;
                            }

                            if (this.Source != this._source)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Source]=@Source";
                                SqlHelper.AddWithValue(command, "@Source", SqlDbType.VarChar, SOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Source));
                                modified = true;
                                first = false;
                            }

                            if (this.SS_FEIN != this._sS_FEIN)
                            {
                                command.CommandText += (first == false ? "," : "") + "[SS_FEIN]=@SS_FEIN";
                                SqlHelper.AddWithValue(command, "@SS_FEIN", SqlDbType.VarChar, SS_FEIN_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SS_FEIN));
                                modified = true;
                                first = false;
                            }

                            if (this.DL != this._dL)
                            {
                                command.CommandText += (first == false ? "," : "") + "[DL]=@DL";
                                SqlHelper.AddWithValue(command, "@DL", SqlDbType.VarChar, DL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DL));
                                modified = true;
                                first = false;
                            }

                            if (this.DL_State != this._dL_State)
                            {
                                command.CommandText += (first == false ? "," : "") + "[DL_State]=@DL_State";
                                SqlHelper.AddWithValue(command, "@DL_State", SqlDbType.VarChar, DL_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DL_State));
                                modified = true;
                                first = false;
                            }

                            if (this.DOB != this._dOB)
                            {
                                command.CommandText += (first == false ? "," : "") + "[DOB]=@DOB";
                                SqlHelper.AddWithValue(command, "@DOB", this.DOB);
                                modified = true;
                                first = false;
                            }

                            if (this.TaxType != this._taxType)
                            {
                                command.CommandText += (first == false ? "," : "") + "[TaxType]=@TaxType";
                                // TaxType is sent as Char with a literal size of 1, as are
                                // Install_Status, ExportSoldBus, ExportShipBus and ReferralCalc,
                                // instead of a VarChar with a size constant.
                                SqlHelper.AddWithValue(command, "@TaxType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.TaxType));
                                modified = true;
                                first = false;
                            }

                            if (this.TaxID != this._taxID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[TaxID]=@TaxID";
                                SqlHelper.AddWithValue(command, "@TaxID", SqlDbType.VarChar, TAXID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TaxID));
                                modified = true;
                                first = false;
                            }

                            if (this.BusCard != this._busCard)
                            {
                                command.CommandText += (first == false ? "," : "") + "[BusCard]=@BusCard";
                                SqlHelper.AddWithValue(command, "@BusCard", this.BusCard);
                                modified = true;
                                first = false;
                            }

                            if (this.AllowMail != this._allowMail)
                            {
                                command.CommandText += (first == false ? "," : "") + "[AllowMail]=@AllowMail";
                                SqlHelper.AddWithValue(command, "@AllowMail", this.AllowMail);
                                modified = true;
                                first = false;
                            }

                            if (this.PriceLevel != this._priceLevel)
                            {
                                command.CommandText += (first == false ? "," : "") + "[PriceLevel]=@PriceLevel";
                                SqlHelper.AddWithValue(command, "@PriceLevel", this.PriceLevel);
                                modified = true;
                                first = false;
                            }

                            if (this.Default_Installer != this._default_Installer)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Default_Installer]=@Default_Installer";
                                SqlHelper.AddWithValue(command, "@Default_Installer", this.Default_Installer);
                                modified = true;
                                first = false;
                            }

                            if (this.DateEntered != this._dateEntered)
                            {
                                command.CommandText += (first == false ? "," : "") + "[DateEntered]=@DateEntered";
                                SqlHelper.AddWithValue(command, "@DateEntered", this.DateEntered);
                                modified = true;
                                first = false;
                            }

                            if (this.DateEdited != this._dateEdited)
                            {
                                command.CommandText += (first == false ? "," : "") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(command, "@DateEdited", this.DateEdited);
                                modified = true;
                                first = false;
                            }

                            if (this.Install_Status != this._install_Status)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Install_Status]=@Install_Status";
                                SqlHelper.AddWithValue(command, "@Install_Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Install_Status));
                                modified = true;
                                first = false;
                            }

                            if (this.Installer != this._installer)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Installer]=@Installer";
                                SqlHelper.AddWithValue(command, "@Installer", this.Installer);
                                modified = true;
                                first = false;
                            }

                            if (this.Service1 != this._service1)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service1]=@Service1";
                                SqlHelper.AddWithValue(command, "@Service1", this.Service1);
                                modified = true;
                                first = false;
                            }

                            if (this.Service2 != this._service2)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service2]=@Service2";
                                SqlHelper.AddWithValue(command, "@Service2", this.Service2);
                                modified = true;
                                first = false;
                            }

                            if (this.Service3 != this._service3)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service3]=@Service3";
                                SqlHelper.AddWithValue(command, "@Service3", this.Service3);
                                modified = true;
                                first = false;
                            }

                            if (this.Service4 != this._service4)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service4]=@Service4";
                                SqlHelper.AddWithValue(command, "@Service4", this.Service4);
                                modified = true;
                                first = false;
                            }

                            if (this.Service5 != this._service5)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service5]=@Service5";
                                SqlHelper.AddWithValue(command, "@Service5", this.Service5);
                                modified = true;
                                first = false;
                            }

                            if (this.Service6 != this._service6)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service6]=@Service6";
                                SqlHelper.AddWithValue(command, "@Service6", this.Service6);
                                modified = true;
                                first = false;
                            }

                            if (this.Service7 != this._service7)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service7]=@Service7";
                                SqlHelper.AddWithValue(command, "@Service7", this.Service7);
                                modified = true;
                                first = false;
                            }

                            if (this.Service8 != this._service8)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service8]=@Service8";
                                SqlHelper.AddWithValue(command, "@Service8", this.Service8);
                                modified = true;
                                first = false;
                            }

                            if (this.Service9 != this._service9)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service9]=@Service9";
                                SqlHelper.AddWithValue(command, "@Service9", this.Service9);
                                modified = true;
                                first = false;
                            }

                            if (this.Service10 != this._service10)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Service10]=@Service10";
                                SqlHelper.AddWithValue(command, "@Service10", this.Service10);
                                modified = true;
                                first = false;
                            }

                            if (this.MemberSince != this._memberSince)
                            {
                                command.CommandText += (first == false ? "," : "") + "[MemberSince]=@MemberSince";
                                SqlHelper.AddWithValue(command, "@MemberSince", this.MemberSince);
                                modified = true;
                                first = false;
                            }

                            if (this.LastOrderDate != this._lastOrderDate)
                            {
                                command.CommandText += (first == false ? "," : "") + "[LastOrderDate]=@LastOrderDate";
                                SqlHelper.AddWithValue(command, "@LastOrderDate", this.LastOrderDate);
                                modified = true;
                                first = false;
                            }
                            
                            if (this.LastDelDate != this._lastDelDate)
                            {
                                command.CommandText += (first == false ? "," : "") + "[LastDelDate]=@LastDelDate";
                                SqlHelper.AddWithValue(command, "@LastDelDate", this.LastDelDate);
                                modified = true;
                                first = false;
                            }

                            if (this.TaxExpireDate != this._taxExpireDate)
                            {
                                command.CommandText += (first == false ? "," : "") + "[TaxExpireDate]=@TaxExpireDate";
                                SqlHelper.AddWithValue(command, "@TaxExpireDate", this.TaxExpireDate);
                                modified = true;
                                first = false;
                            }

                            if (this.RenewalAmt != this._renewalAmt)
                            {
                                command.CommandText += (first == false ? "," : "") + "[RenewalAmt]=@RenewalAmt";
                                SqlHelper.AddWithValue(command, "@RenewalAmt", this.RenewalAmt);
                                modified = true;
                                first = false;
                            }

                            if (this.ExportSoldBus != this._exportSoldBus)
                            {
                                command.CommandText += (first == false ? "," : "") + "[ExportSoldBus]=@ExportSoldBus";
                                SqlHelper.AddWithValue(command, "@ExportSoldBus", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.ExportSoldBus));
                                modified = true;
                                first = false;
                            }

                            if (this.ExportShipBus != this._exportShipBus)
                            {
                                command.CommandText += (first == false ? "," : "") + "[ExportShipBus]=@ExportShipBus";
                                SqlHelper.AddWithValue(command, "@ExportShipBus", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.ExportShipBus));
                                modified = true;
                                first = false;
                            }

                            if (this.RecurSeqNum != this._recurSeqNum)
                            {
                                command.CommandText += (first == false ? "," : "") + "[RecurSeqNum]=@RecurSeqNum";
                                SqlHelper.AddWithValue(command, "@RecurSeqNum", this.RecurSeqNum);
                                modified = true;
                                first = false;
                            }

                            if (this.ReferralCalc != this._referralCalc)
                            {
                                command.CommandText += (first == false ? "," : "") + "[ReferralCalc]=@ReferralCalc";
                                SqlHelper.AddWithValue(command, "@ReferralCalc", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.ReferralCalc));
                                modified = true;
                                first = false;
                            }

                            if (this.User1 != this._user1)
                            {
                                command.CommandText += (first == false ? "," : "") + "[User1]=@User1";
                                SqlHelper.AddWithValue(command, "@User1", SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User1));
                                modified = true;
                                first = false;
                            }

                            if (this.User2 != this._user2)
                            {
                                command.CommandText += (first == false ? "," : "") + "[User2]=@User2";
                                SqlHelper.AddWithValue(command, "@User2", SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User2));
                                modified = true;
                                first = false;
                            }

                            if (this.StoreCode != this._storeCode)
                            {
                                command.CommandText += (first == false ? "," : "") + "[StoreCode]=@StoreCode";
                                SqlHelper.AddWithValue(command, "@StoreCode", this.StoreCode);
                                modified = true;
                                first = false;
                            }

                            if (this.CMRecord != this._cMRecord)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CMRecord]=@CMRecord";
                                SqlHelper.AddWithValue(command, "@CMRecord", this.CMRecord);
                                modified = true;
                                first = false;
                            }

                            if (this.CMProspect != this._cMProspect)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CMProspect]=@CMProspect";
                                SqlHelper.AddWithValue(command, "@CMProspect", this.CMProspect);
                                modified = true;
                                first = false;
                            }

                            if (this.CMSource != this._cMSource)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CMSource]=@CMSource";
                                SqlHelper.AddWithValue(command, "@CMSource", SqlDbType.VarChar, CMSOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CMSource));
                                modified = true;
                                first = false;
                            }

                            if (this.CMLocationID != this._cMLocationID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CMLocationID]=@CMLocationID";
                                SqlHelper.AddWithValue(command, "@CMLocationID", this.CMLocationID);
                                modified = true;
                                first = false;
                            }

                            if (this.Gender != this._gender)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Gender]=@Gender";
                                SqlHelper.AddWithValue(command, "@Gender", SqlDbType.VarChar, GENDER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Gender));
                                modified = true;
                                first = false;
                            }

                            if (this.AgeGroup != this._ageGroup)
                            {
                                command.CommandText += (first == false ? "," : "") + "[AgeGroup]=@AgeGroup";
                                SqlHelper.AddWithValue(command, "@AgeGroup", SqlDbType.VarChar, AGEGROUP_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.AgeGroup));
                                modified = true;
                                first = false;
                            }

                            if (this.MaritalStatus != this._maritalStatus)
                            {
                                command.CommandText += (first == false ? "," : "") + "[MaritalStatus]=@MaritalStatus";
                                SqlHelper.AddWithValue(command, "@MaritalStatus", SqlDbType.VarChar, MARITALSTATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MaritalStatus));
                                modified = true;
                                first = false;
                            }

                            if (this.Children != this._children)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Children]=@Children";
                                SqlHelper.AddWithValue(command, "@Children", this.Children);
                                modified = true;
                                first = false;
                            }

                            if (this.Profession != this._profession)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Profession]=@Profession";
                                SqlHelper.AddWithValue(command, "@Profession", SqlDbType.VarChar, PROFESSION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Profession));
                                modified = true;
                                first = false;
                            }

                            if (this.AdSourceID != this._adSourceID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[AdSourceID]=@AdSourceID";
                                SqlHelper.AddWithValue(command, "@AdSourceID", this.AdSourceID);
                                modified = true;
                                first = false;
                            }

                            if (this.PromoID != this._promoID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[PromoID]=@PromoID";
                                SqlHelper.AddWithValue(command, "@PromoID", this.PromoID);
                                modified = true;
                                first = false;
                            }

                            if (this.LostReason != this._lostReason)
                            {
                                command.CommandText += (first == false ? "," : "") + "[LostReason]=@LostReason";
                                SqlHelper.AddWithValue(command, "@LostReason", SqlDbType.VarChar, LOSTREASON_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LostReason));
                                modified = true;
                                first = false;
                            }

                            if (this.CMCreatedBy != this._cMCreatedBy)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CMCreatedBy]=@CMCreatedBy";
                                SqlHelper.AddWithValue(command, "@CMCreatedBy", SqlDbType.VarChar, CMCREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CMCreatedBy));
                                modified = true;
                                first = false;
                            }

                            if (this.CMEditedBy != this._cMEditedBy)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CMEditedBy]=@CMEditedBy";
                                SqlHelper.AddWithValue(command, "@CMEditedBy", SqlDbType.VarChar, CMEDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CMEditedBy));
                                modified = true;
                                first = false;
                            }

                            if (this.CMViewingRights != this._cMViewingRights)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CMViewingRights]=@CMViewingRights";
                                SqlHelper.AddWithValue(command, "@CMViewingRights", this.CMViewingRights);
                                modified = true;
                                first = false;
                            }

                            if (this.Affiliation != this._affiliation)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Affiliation]=@Affiliation";
                                SqlHelper.AddWithValue(command, "@Affiliation", SqlDbType.VarChar, AFFILIATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Affiliation));
                                modified = true;
                                first = false;
                            }

                            if (this.ProspectOutlook != this._prospectOutlook)
                            {
                                command.CommandText += (first == false ? "," : "") + "[ProspectOutlook]=@ProspectOutlook";
                                SqlHelper.AddWithValue(command, "@ProspectOutlook", this.ProspectOutlook);
                                modified = true;
                                first = false;
                            }

                            if (this.YearlyVolume != this._yearlyVolume)
                            {
                                command.CommandText += (first == false ? "," : "") + "[YearlyVolume]=@YearlyVolume";
                                SqlHelper.AddWithValue(command, "@YearlyVolume", this.YearlyVolume);
                                modified = true;
                                first = false;
                            }

                            // No block exists for InsertedBy, InsertedDateTime, LastChangedBy or
                            // LastChangedDateTime, so edits to those properties are never written.
                            if (this.CommSplitPerc != this._commSplitPerc)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CommSplitPerc]=@CommSplitPerc";
                                SqlHelper.AddWithValue(command, "@CommSplitPerc", this.CommSplitPerc);
                                modified = true;
                                first = false;
                            }

                            if (this.Owner != this._owner)
                            {
                                command.CommandText += (first == false ? "," : "") + "[Owner]=@Owner";
                                SqlHelper.AddWithValue(command, "@Owner", this.Owner);
                                modified = true;
                                first = false;
                            }

                            if (this.InheritMainSoldTo != this._inheritMainSoldTo)
                            {
                                command.CommandText += (first == false ? "," : "") + "[InheritMainSoldTo]=@InheritMainSoldTo";
                                SqlHelper.AddWithValue(command, "@InheritMainSoldTo", this.InheritMainSoldTo);
                                modified = true;
                                first = false;
                            }

                            if (this.OwnerID != this._ownerID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[OwnerID]=@OwnerID";
                                SqlHelper.AddWithValue(command, "@OwnerID", this.OwnerID);
                                modified = true;
                                first = false;
                            }

                            if (this.MemberClientCredit != this._memberClientCredit)
                            {
                                command.CommandText += (first == false ? "," : "") + "[MemberClientCredit]=@MemberClientCredit";
                                SqlHelper.AddWithValue(command, "@MemberClientCredit", this.MemberClientCredit);
                                modified = true;
                                first = false;
                            }

                            if (this.LMSID != this._lMSID)
                            {
                                command.CommandText += (first == false ? "," : "") + "[LMSID]=@LMSID";
                                SqlHelper.AddWithValue(command, "@LMSID", SqlDbType.VarChar, LMSID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LMSID));
                                modified = true;
                                first = false;
                            }

                            if (this.NoBatchInvoice != this._noBatchInvoice)
                            {
                                command.CommandText += (first == false ? "," : "") + "[NoBatchInvoice]=@NoBatchInvoice";
                                SqlHelper.AddWithValue(command, "@NoBatchInvoice", this.NoBatchInvoice);
                                modified = true;
                                first = false;
                            }

                            if (this.EDIExportType != this._eDIExportType)
                            {
                                command.CommandText += (first == false ? "," : "") + "[EDIExportType]=@EDIExportType";
                                SqlHelper.AddWithValue(command, "@EDIExportType", this.EDIExportType);
                                modified = true;
                                first = false;
                            }

                            if (this.StatementEMail != this._statementEMail)
                            {
                                command.CommandText += (first == false ? "," : "") + "[StatementEMail]=@StatementEMail";
                                SqlHelper.AddWithValue(command, "@StatementEMail", SqlDbType.VarChar, STATEMENTEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.StatementEMail));
                                modified = true;
                                first = false;
                            }

                            if (this.MaterialsEmail != this._materialsEmail)
                            {
                                command.CommandText += (first == false ? "," : "") + "[MaterialsEmail]=@MaterialsEmail";
                                SqlHelper.AddWithValue(command, "@MaterialsEmail", SqlDbType.VarChar, MATERIALSEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MaterialsEmail));
                                modified = true;
                                first = false;
                            }

                            if (this.AllowCalls != this._allowCalls)
                            {
                                command.CommandText += (first == false ? "," : "") + "[AllowCalls]=@AllowCalls";
                                SqlHelper.AddWithValue(command, "@AllowCalls", this.AllowCalls);
                                modified = true;
                                first = false;
                            }

                            if (this.CreditHold != this._creditHold)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CreditHold]=@CreditHold";
                                SqlHelper.AddWithValue(command, "@CreditHold", this.CreditHold);
                                modified = true;
                                first = false;
                            }

                            if (this.HoldTypeSeqNum != this._holdTypeSeqNum)
                            {
                                command.CommandText += (first == false ? "," : "") + "[HoldTypeSeqNum]=@HoldTypeSeqNum";
                                SqlHelper.AddWithValue(command, "@HoldTypeSeqNum", this.HoldTypeSeqNum);
                                modified = true;
                                first = false;
                            }

                            if (this.CertType != this._certType)
                            {
                                command.CommandText += (first == false ? "," : "") + "[CertType]=@CertType";
                                SqlHelper.AddWithValue(command, "@CertType", SqlDbType.VarChar, CERTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CertType));
                                modified = true;
                                first = false;
                            }
                            #endregion

                            // The WHERE clause always targets the row by SeqNum and adds the
                            // concurrency guard below; it is appended even when no column changed,
                            // though the statement then is not executed.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                            // Optimistic concurrency: the UPDATE applies only if the row's
                            // LastChangedDateTime still equals the value this object last read.
                            // For example, an object loaded with 10:00:00 whose row has since been
                            // given 10:05:00 matches no row, and nothing is written. A null value
                            // is matched with IS NULL because = NULL never matches in SQL.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // With no changed column nothing is sent, yet PostSave below still
                            // runs and stamps DateEdited and CMEditedBy in the database.
                            if (modified == true)
                            {
                                // The response from SqlHelper.ExecuteUpdateWithErrorReporting,
                                // called with 1 alongside the command, is recorded under "Save"
                                // and decides whether the row is reloaded.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                operationResponse.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Refresh reloads every column into both properties and
                                    // caches, so the written values become the new baseline and
                                    // LastChangedDateTime picks up the stored value; its boolean
                                    // result is not checked.
                                    Refresh();
                                }
                            }

                            // PostSave sits inside the IsError check, so it is skipped when
                            // validation failed; it checks the response again itself and does
                            // nothing if the write reported an error.
                            PostSave(operationResponse, skipValidation);
                        }
                        #endregion
                    }
                    #endregion

                    #region Insert
                    else
                    {
                        // Insert path, taken when SeqNum is 0.
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // On insert PreSave sets DateEntered, DateEdited, CMCreatedBy and
                        // CMEditedBy before the parameters are built, so the new row carries them,
                        // and it sets the name/phone flags so PostSave can link earlier records to
                        // the new customer.
                        PreSave(operationResponse, skipValidation);

                        #region Validation
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        #endregion

                        #region Save
                        if (!operationResponse.IsError)
                        {
                            // SeqNum, whose value comes back as the identity, and the four audit
                            // columns are not in the column list. The VALUES list must keep the
                            // same order as the column list, with one parameter added below for
                            // each entry.
                            command.CommandText =

                            "INSERT INTO [dbo].[Customer] ([Cust_Name],[Cust_Addr1],[Cust_Addr2],[City],[State],[Zip],[Country],[Ship_Name],[Ship_Addr1],[Ship_Addr2],[Ship_City],[Ship_State],[Ship_Zip],[Ship_Country],[Ship_Via],[Telephone1],[Telephone2],[Telephone3],[Salesman1],[Salesman2],[Account_ID],[Tax_ID],[Contact1],[Contact2],[Credit_Limit],[Cust_Type],[CustomerID],[Terms],[Change],[RequirePO],[TermDays],[Temp],[Status],[P_Type],[Classification],[Sal_Sold],[Bus_Sold],[Sal_Ship],[Bus_Ship],[EMail],[Tele4],[Extension],[Tele5],[ReferringMember],[PSMemberNumber],[RenewalDate],[Source],[SS_FEIN],[DL],[DL_State],[DOB],[TaxType],[TaxID],[BusCard],[AllowMail],[PriceLevel],[Default_Installer],[DateEntered],[DateEdited],[Install_Status],[Installer],[Service1],[Service2],[Service3],[Service4],[Service5],[Service6],[Service7],[Service8],[Service9],[Service10],[MemberSince],[LastOrderDate],[LastDelDate],[TaxExpireDate],[RenewalAmt],[ExportSoldBus],[ExportShipBus],[RecurSeqNum],[ReferralCalc],[User1],[User2],[StoreCode],[CMRecord],[CMProspect],[CMSource],[CMLocationID],[Gender],[AgeGroup],[MaritalStatus],[Children],[Profession],[AdSourceID],[PromoID],[LostReason],[CMCreatedBy],[CMEditedBy],[CMViewingRights],[Affiliation],[ProspectOutlook],[YearlyVolume],[CommSplitPerc],[Owner],[InheritMainSoldTo],[OwnerID],[MemberClientCredit],[LMSID],[NoBatchInvoice],[EDIExportType],[StatementEMail],[MaterialsEmail],[AllowCalls],[CreditHold],[HoldTypeSeqNum],[CertType])" +
                            " VALUES (@Cust_Name,@Cust_Addr1,@Cust_Addr2,@City,@State,@Zip,@Country,@Ship_Name,@Ship_Addr1,@Ship_Addr2,@Ship_City,@Ship_State,@Ship_Zip,@Ship_Country,@Ship_Via,@Telephone1,@Telephone2,@Telephone3,@Salesman1,@Salesman2,@Account_ID,@Tax_ID,@Contact1,@Contact2,@Credit_Limit,@Cust_Type,@CustomerID,@Terms,@Change,@RequirePO,@TermDays,@Temp,@Status,@P_Type,@Classification,@Sal_Sold,@Bus_Sold,@Sal_Ship,@Bus_Ship,@EMail,@Tele4,@Extension,@Tele5,@ReferringMember,@PSMemberNumber,@RenewalDate,@Source,@SS_FEIN,@DL,@DL_State,@DOB,@TaxType,@TaxID,@BusCard,@AllowMail,@PriceLevel,@Default_Installer,@DateEntered,@DateEdited,@Install_Status,@Installer,@Service1,@Service2,@Service3,@Service4,@Service5,@Service6,@Service7,@Service8,@Service9,@Service10,@MemberSince,@LastOrderDate,@LastDelDate,@TaxExpireDate,@RenewalAmt,@ExportSoldBus,@ExportShipBus,@RecurSeqNum,@ReferralCalc,@User1,@User2,@StoreCode,@CMRecord,@CMProspect,@CMSource,@CMLocationID,@Gender,@AgeGroup,@MaritalStatus,@Children,@Profession,@AdSourceID,@PromoID,@LostReason,@CMCreatedBy,@CMEditedBy,@CMViewingRights,@Affiliation,@ProspectOutlook,@YearlyVolume,@CommSplitPerc,@Owner,@InheritMainSoldTo,@OwnerID,@MemberClientCredit,@LMSID,@NoBatchInvoice,@EDIExportType,@StatementEMail,@MaterialsEmail,@AllowCalls,@CreditHold,@HoldTypeSeqNum,@CertType)";

                            // Unlike the UPDATE, the INSERT adds a parameter for every listed
                            // column whatever its value, using the same types, sizes and
                            // EvalSqlString flags as the matching UPDATE block.
                            SqlHelper.AddWithValue(command, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Cust_Name));
                            SqlHelper.AddWithValue(command, "@Cust_Addr1", SqlDbType.VarChar, CUST_ADDR1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Cust_Addr1));
                            SqlHelper.AddWithValue(command, "@Cust_Addr2", SqlDbType.VarChar, CUST_ADDR2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Cust_Addr2));
                            SqlHelper.AddWithValue(command, "@City", SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.City));
                            SqlHelper.AddWithValue(command, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.State));
                            SqlHelper.AddWithValue(command, "@Zip", SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Zip));
                            SqlHelper.AddWithValue(command, "@Country", SqlDbType.VarChar, COUNTRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Country));
                            SqlHelper.AddWithValue(command, "@Ship_Name", SqlDbType.VarChar, SHIP_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Name));
                            SqlHelper.AddWithValue(command, "@Ship_Addr1", SqlDbType.VarChar, SHIP_ADDR1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Addr1));
                            SqlHelper.AddWithValue(command, "@Ship_Addr2", SqlDbType.VarChar, SHIP_ADDR2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Addr2));
                            SqlHelper.AddWithValue(command, "@Ship_City", SqlDbType.VarChar, SHIP_CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_City));
                            SqlHelper.AddWithValue(command, "@Ship_State", SqlDbType.VarChar, SHIP_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_State));
                            SqlHelper.AddWithValue(command, "@Ship_Zip", SqlDbType.VarChar, SHIP_ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Zip));
                            SqlHelper.AddWithValue(command, "@Ship_Country", SqlDbType.VarChar, SHIP_COUNTRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Country));
                            SqlHelper.AddWithValue(command, "@Ship_Via", SqlDbType.VarChar, SHIP_VIA_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Ship_Via));
                            SqlHelper.AddWithValue(command, "@Telephone1", SqlDbType.VarChar, TELEPHONE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Telephone1));
                            SqlHelper.AddWithValue(command, "@Telephone2", SqlDbType.VarChar, TELEPHONE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Telephone2));
                            SqlHelper.AddWithValue(command, "@Telephone3", SqlDbType.VarChar, TELEPHONE3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Telephone3));
                            SqlHelper.AddWithValue(command, "@Salesman1", SqlDbType.VarChar, SALESMAN1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Salesman1));
                            SqlHelper.AddWithValue(command, "@Salesman2", SqlDbType.VarChar, SALESMAN2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Salesman2));
                            SqlHelper.AddWithValue(command, "@Account_ID", SqlDbType.VarChar, ACCOUNT_ID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Account_ID));
                            SqlHelper.AddWithValue(command, "@Tax_ID", SqlDbType.VarChar, TAX_ID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tax_ID));
                            SqlHelper.AddWithValue(command, "@Contact1", SqlDbType.VarChar, CONTACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Contact1));
                            SqlHelper.AddWithValue(command, "@Contact2", SqlDbType.VarChar, CONTACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Contact2));
                            SqlHelper.AddWithValue(command, "@Credit_Limit", this.Credit_Limit);
                            SqlHelper.AddWithValue(command, "@Cust_Type", this.Cust_Type);
                            SqlHelper.AddWithValue(command, "@CustomerID", SqlDbType.VarChar, CUSTOMERID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustomerID));
                            SqlHelper.AddWithValue(command, "@Terms", SqlDbType.VarChar, TERMS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Terms));
                            SqlHelper.AddWithValue(command, "@Change", this.Change);
                            SqlHelper.AddWithValue(command, "@RequirePO", this.RequirePO);
                            SqlHelper.AddWithValue(command, "@TermDays", this.TermDays);
                            SqlHelper.AddWithValue(command, "@Temp", this.Temp);
                            SqlHelper.AddWithValue(command, "@Status", this.Status);
                            SqlHelper.AddWithValue(command, "@P_Type", SqlDbType.VarChar, P_TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.P_Type));
                            SqlHelper.AddWithValue(command, "@Classification", SqlDbType.VarChar, CLASSIFICATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Classification));
                            SqlHelper.AddWithValue(command, "@Sal_Sold", SqlDbType.VarChar, SAL_SOLD_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Sal_Sold));
                            SqlHelper.AddWithValue(command, "@Bus_Sold", SqlDbType.VarChar, BUS_SOLD_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Bus_Sold));
                            SqlHelper.AddWithValue(command, "@Sal_Ship", SqlDbType.VarChar, SAL_SHIP_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Sal_Ship));
                            SqlHelper.AddWithValue(command, "@Bus_Ship", SqlDbType.VarChar, BUS_SHIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Bus_Ship));
                            SqlHelper.AddWithValue(command, "@EMail", SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.EMail));
                            SqlHelper.AddWithValue(command, "@Tele4", SqlDbType.VarChar, TELE4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele4));
                            SqlHelper.AddWithValue(command, "@Extension", SqlDbType.VarChar, EXTENSION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Extension));
                            SqlHelper.AddWithValue(command, "@Tele5", SqlDbType.VarChar, TELE5_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele5));
                            SqlHelper.AddWithValue(command, "@ReferringMember", this.ReferringMember);
                            SqlHelper.AddWithValue(command, "@PSMemberNumber", this.PSMemberNumber);
                            SqlHelper.AddWithValue(command, "@RenewalDate", this.RenewalDate);
                            SqlHelper.AddWithValue(command, "@Source", SqlDbType.VarChar, SOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Source));
                            SqlHelper.AddWithValue(command, "@SS_FEIN", SqlDbType.VarChar, SS_FEIN_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SS_FEIN));
                            SqlHelper.AddWithValue(command, "@DL", SqlDbType.VarChar, DL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DL));
                            SqlHelper.AddWithValue(command, "@DL_State", SqlDbType.VarChar, DL_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DL_State));
                            SqlHelper.AddWithValue(command, "@DOB", this.DOB);
                            SqlHelper.AddWithValue(command, "@TaxType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.TaxType));
                            SqlHelper.AddWithValue(command, "@TaxID", SqlDbType.VarChar, TAXID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TaxID));
                            SqlHelper.AddWithValue(command, "@BusCard", this.BusCard);
                            SqlHelper.AddWithValue(command, "@AllowMail", this.AllowMail);
                            SqlHelper.AddWithValue(command, "@PriceLevel", this.PriceLevel);
                            SqlHelper.AddWithValue(command, "@Default_Installer", this.Default_Installer);
                            SqlHelper.AddWithValue(command, "@DateEntered", this.DateEntered);
                            SqlHelper.AddWithValue(command, "@DateEdited", this.DateEdited);
                            SqlHelper.AddWithValue(command, "@Install_Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Install_Status));
                            SqlHelper.AddWithValue(command, "@Installer", this.Installer);
                            SqlHelper.AddWithValue(command, "@Service1", this.Service1);
                            SqlHelper.AddWithValue(command, "@Service2", this.Service2);
                            SqlHelper.AddWithValue(command, "@Service3", this.Service3);
                            SqlHelper.AddWithValue(command, "@Service4", this.Service4);
                            SqlHelper.AddWithValue(command, "@Service5", this.Service5);
                            SqlHelper.AddWithValue(command, "@Service6", this.Service6);
                            SqlHelper.AddWithValue(command, "@Service7", this.Service7);
                            SqlHelper.AddWithValue(command, "@Service8", this.Service8);
                            SqlHelper.AddWithValue(command, "@Service9", this.Service9);
                            SqlHelper.AddWithValue(command, "@Service10", this.Service10);
                            SqlHelper.AddWithValue(command, "@MemberSince", this.MemberSince);
                            SqlHelper.AddWithValue(command, "@LastOrderDate", this.LastOrderDate);
                            SqlHelper.AddWithValue(command, "@LastDelDate", this.LastDelDate);
                            SqlHelper.AddWithValue(command, "@TaxExpireDate", this.TaxExpireDate);
                            SqlHelper.AddWithValue(command, "@RenewalAmt", this.RenewalAmt);
                            SqlHelper.AddWithValue(command, "@ExportSoldBus", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.ExportSoldBus));
                            SqlHelper.AddWithValue(command, "@ExportShipBus", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.ExportShipBus));
                            SqlHelper.AddWithValue(command, "@RecurSeqNum", this.RecurSeqNum);
                            SqlHelper.AddWithValue(command, "@ReferralCalc", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.ReferralCalc));
                            SqlHelper.AddWithValue(command, "@User1", SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User1));
                            SqlHelper.AddWithValue(command, "@User2", SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User2));
                            SqlHelper.AddWithValue(command, "@StoreCode", this.StoreCode);
                            SqlHelper.AddWithValue(command, "@CMRecord", this.CMRecord);
                            SqlHelper.AddWithValue(command, "@CMProspect", this.CMProspect);
                            SqlHelper.AddWithValue(command, "@CMSource", SqlDbType.VarChar, CMSOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CMSource));
                            SqlHelper.AddWithValue(command, "@CMLocationID", this.CMLocationID);
                            SqlHelper.AddWithValue(command, "@Gender", SqlDbType.VarChar, GENDER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Gender));
                            SqlHelper.AddWithValue(command, "@AgeGroup", SqlDbType.VarChar, AGEGROUP_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.AgeGroup));
                            SqlHelper.AddWithValue(command, "@MaritalStatus", SqlDbType.VarChar, MARITALSTATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MaritalStatus));
                            SqlHelper.AddWithValue(command, "@Children", this.Children);
                            SqlHelper.AddWithValue(command, "@Profession", SqlDbType.VarChar, PROFESSION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Profession));
                            SqlHelper.AddWithValue(command, "@AdSourceID", this.AdSourceID);
                            SqlHelper.AddWithValue(command, "@PromoID", this.PromoID);
                            SqlHelper.AddWithValue(command, "@LostReason", SqlDbType.VarChar, LOSTREASON_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LostReason));
                            SqlHelper.AddWithValue(command, "@CMCreatedBy", SqlDbType.VarChar, CMCREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CMCreatedBy));
                            SqlHelper.AddWithValue(command, "@CMEditedBy", SqlDbType.VarChar, CMEDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CMEditedBy));
                            SqlHelper.AddWithValue(command, "@CMViewingRights", this.CMViewingRights);
                            SqlHelper.AddWithValue(command, "@Affiliation", SqlDbType.VarChar, AFFILIATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Affiliation));
                            SqlHelper.AddWithValue(command, "@ProspectOutlook", this.ProspectOutlook);
                            SqlHelper.AddWithValue(command, "@YearlyVolume", this.YearlyVolume);
                            SqlHelper.AddWithValue(command, "@CommSplitPerc", this.CommSplitPerc);
                            SqlHelper.AddWithValue(command, "@Owner", this.Owner);
                            SqlHelper.AddWithValue(command, "@InheritMainSoldTo", this.InheritMainSoldTo);
                            SqlHelper.AddWithValue(command, "@OwnerID", this.OwnerID);
                            SqlHelper.AddWithValue(command, "@MemberClientCredit", this.MemberClientCredit);
                            SqlHelper.AddWithValue(command, "@LMSID", SqlDbType.VarChar, LMSID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LMSID));
                            SqlHelper.AddWithValue(command, "@NoBatchInvoice", this.NoBatchInvoice);
                            SqlHelper.AddWithValue(command, "@EDIExportType", this.EDIExportType);
                            SqlHelper.AddWithValue(command, "@StatementEMail", SqlDbType.VarChar, STATEMENTEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.StatementEMail));
                            SqlHelper.AddWithValue(command, "@MaterialsEmail", SqlDbType.VarChar, MATERIALSEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MaterialsEmail));
                            SqlHelper.AddWithValue(command, "@AllowCalls", this.AllowCalls);
                            SqlHelper.AddWithValue(command, "@CreditHold", this.CreditHold);
                            SqlHelper.AddWithValue(command, "@HoldTypeSeqNum", this.HoldTypeSeqNum);
                            SqlHelper.AddWithValue(command, "@CertType", SqlDbType.VarChar, CERTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CertType));

                            // Runs the INSERT; when no error occurs, sqlResponse.Identity holds
                            // the key the database assigned.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            operationResponse.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // SeqNum must be set before Refresh because Refresh selects the
                                // row by SeqNum; setting it also flips ExistsInDatabase, so the
                                // next Save updates this row.
                                this.SeqNum = sqlResponse.Identity;
                                Refresh();
                            }

                            // Runs after Refresh, so the propagation statements and the stamping
                            // UPDATE use the new SeqNum.
                            PostSave(operationResponse, skipValidation);
                        }
                        #endregion
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from PreSave, validation or PostSave, ends here; it
                // is logged and recorded on the response instead of reaching the caller.
                LOG.Error(ex);
                if (operationResponse == null)
                {
                    // If the exception struck before a response existed, e.g. while
                    // DbLogon.SqlCommand was being obtained, one is built now, its operation
                    // chosen from ExistsInDatabase at this point.
                    operationResponse = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponse.AddResult("Save", ex);
            }
            // Never null: every path through the method leaves operationResponse assigned.
            return operationResponse;
        }

        /// <summary>
        /// Reloads this customer's row by SeqNum into every property and cache, discarding unsaved
        /// edits. Returns true only when a row was read; when no row has this SeqNum the object is
        /// untouched and false is returned, and an exception is logged and also gives false.
        /// </summary>
        public override Boolean Refresh()
        {
            Boolean succeeded = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // BASE_QUERY already ends with a space, so WHERE follows directly.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // At most one row is read, and Init then replaces both properties and
                        // caches.
                        if (rs.Read())
                        {
                            Init(rs);
                            succeeded = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                succeeded = false;
            }
            return succeeded;
        }

        /// <summary>
        /// Loads one customer by key. It returns null both when no row has that SeqNum and when the
        /// query fails (the failure is logged), so callers cannot tell the two apart from the
        /// result.
        /// </summary>
        public static Customer Get(int SeqNum)
        {
            Customer obj = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY+ "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs the default constructor and
                            // AddOnInit(true) first, then Init overwrites everything from the row.
                            obj = new Customer(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                obj = null;
            }
            return obj;
        }

        /// <summary>
        /// Loads several customers in one query. SqlHelper.AddSqlInClause appends the SeqNum
        /// condition and its parameters after "WHERE "; there is no ORDER BY, so the list follows
        /// the order the server returns rows, not the order of the input. On any exception the
        /// error is logged and an empty list is returned, even if some rows had already been read.
        /// </summary>
        public static List<Customer> Get(List<int> SeqNum)
        {
            List<Customer> objs = new List<Customer>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(command, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objs.Add(new Customer(rs));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                objs = new List<Customer>();
            }
            return objs;
        }

        /// <summary>
        /// Puts every property back to its cached value, undoing edits made since the last
        /// construction, load or delete, including the DateEdited and CMEditedBy stamps PreSave
        /// applies. It reads nothing from the database; Refresh is the way to pick up stored
        /// changes.
        /// </summary>
        public void ResetFromCached()
        {
            // SeqNum is restored too, so an instance returns to the key it was loaded with even if
            // SeqNum was changed in between.
            this.SeqNum = _seqNum;
            this.Cust_Name = _cust_Name;
            this.Cust_Addr1 = _cust_Addr1;
            this.Cust_Addr2 = _cust_Addr2;
            this.City = _city;
            this.State = _state;
            this.Zip = _zip;
            this.Country = _country;
            this.Ship_Name = _ship_Name;
            this.Ship_Addr1 = _ship_Addr1;
            this.Ship_Addr2 = _ship_Addr2;
            this.Ship_City = _ship_City;
            this.Ship_State = _ship_State;
            this.Ship_Zip = _ship_Zip;
            this.Ship_Country = _ship_Country;
            this.Ship_Via = _ship_Via;
            this.Telephone1 = _telephone1;
            this.Telephone2 = _telephone2;
            this.Telephone3 = _telephone3;
            this.Salesman1 = _salesman1;
            this.Salesman2 = _salesman2;
            this.Account_ID = _account_ID;
            this.Tax_ID = _tax_ID;
            this.Contact1 = _contact1;
            this.Contact2 = _contact2;
            this.Credit_Limit = _credit_Limit;
            this.Cust_Type = _cust_Type;
            this.CustomerID = _customerID;
            this.Terms = _terms;
            this.Change = _change;
            this.RequirePO = _requirePO;
            this.TermDays = _termDays;
            this.Temp = _temp;
            this.Status = _status;
            this.P_Type = _p_Type;
            this.Classification = _classification;
            this.Sal_Sold = _sal_Sold;
            this.Bus_Sold = _bus_Sold;
            this.Sal_Ship = _sal_Ship;
            this.Bus_Ship = _bus_Ship;
            this.EMail = _eMail;
            this.Tele4 = _tele4;
            this.Extension = _extension;
            this.Tele5 = _tele5;
            this.ReferringMember = _referringMember;
            this.PSMemberNumber = _pSMemberNumber;
            this.RenewalDate = _renewalDate;
            this.Source = _source;
            this.SS_FEIN = _sS_FEIN;
            this.DL = _dL;
            this.DL_State = _dL_State;
            this.DOB = _dOB;
            this.TaxType = _taxType;
            this.TaxID = _taxID;
            this.BusCard = _busCard;
            this.AllowMail = _allowMail;
            this.PriceLevel = _priceLevel;
            this.Default_Installer = _default_Installer;
            this.DateEntered = _dateEntered;
            this.DateEdited = _dateEdited;
            this.Install_Status = _install_Status;
            this.Installer = _installer;
            this.Service1 = _service1;
            this.Service2 = _service2;
            this.Service3 = _service3;
            this.Service4 = _service4;
            this.Service5 = _service5;
            this.Service6 = _service6;
            this.Service7 = _service7;
            this.Service8 = _service8;
            this.Service9 = _service9;
            this.Service10 = _service10;
            this.MemberSince = _memberSince;
            this.LastOrderDate = _lastOrderDate;
            this.LastDelDate = _lastDelDate;
            this.TaxExpireDate = _taxExpireDate;
            this.RenewalAmt = _renewalAmt;
            this.ExportSoldBus = _exportSoldBus;
            this.ExportShipBus = _exportShipBus;
            this.RecurSeqNum = _recurSeqNum;
            this.ReferralCalc = _referralCalc;
            this.User1 = _user1;
            this.User2 = _user2;
            this.StoreCode = _storeCode;
            this.CMRecord = _cMRecord;
            this.CMProspect = _cMProspect;
            this.CMSource = _cMSource;
            this.CMLocationID = _cMLocationID;
            this.Gender = _gender;
            this.AgeGroup = _ageGroup;
            this.MaritalStatus = _maritalStatus;
            this.Children = _children;
            this.Profession = _profession;
            this.AdSourceID = _adSourceID;
            this.PromoID = _promoID;
            this.LostReason = _lostReason;
            this.CMCreatedBy = _cMCreatedBy;
            this.CMEditedBy = _cMEditedBy;
            this.CMViewingRights = _cMViewingRights;
            this.Affiliation = _affiliation;
            this.ProspectOutlook = _prospectOutlook;
            this.YearlyVolume = _yearlyVolume;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            // LastChangedDateTime returns to its cached value, which is then what the next
            // UPDATE's concurrency guard compares with the row.
            this.LastChangedDateTime = _lastChangedDateTime;
            this.CommSplitPerc = _commSplitPerc;
            this.Owner = _owner;
            this.InheritMainSoldTo = _inheritMainSoldTo;
            this.OwnerID = _ownerID;
            this.MemberClientCredit = _memberClientCredit;
            this.LMSID = _lMSID;
            this.NoBatchInvoice = _noBatchInvoice;
            this.EDIExportType = _eDIExportType;
            this.StatementEMail = _statementEMail;
            this.MaterialsEmail = _materialsEmail;
            this.AllowCalls = _allowCalls;
            this.CreditHold = _creditHold;
            this.HoldTypeSeqNum = _holdTypeSeqNum;
            this.CertType = _certType;
        }

        /// <summary>
        /// Deletes the row by SeqNum and reports through an OperationResponseList, as Save does. On
        /// success the key and audit fields are cleared, so the instance reads as unsaved while its
        /// other properties keep their values.
        /// </summary>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            // Created up front, unlike in Save, so the catch block below can always record into
            // it.
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    #region Validation
                    // With skipValidation true no validator is created and the DELETE runs without
                    // checks.
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        operationResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    #endregion

                    #region Delete
                    // A validation error stops both the DELETE and PostDelete.
                    if (!operationResponse.IsError)
                    {
                        // Removes only this customer's row; rows in other tables that refer to its
                        // SeqNum are not touched by this statement.
                        command.CommandText = "DELETE FROM [dbo].[Customer] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        operationResponse.AddResult("Delete", sqlResponse);

                        // PostDelete runs once the DELETE has been attempted, whether or not its
                        // response holds an error; only the clearing below depends on success.
                        PostDelete(operationResponse);

                        if (!sqlResponse.IsError)
                        {
                            // Clearing SeqNum in both property and cache makes ExistsInDatabase
                            // false, so a later Save inserts the data again under a new identity;
                            // the audit values are cleared because they described the deleted row.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                    #endregion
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
        /// The builder holds only TABLE, so every instance prints "Customer" regardless of its
        /// data.
        /// </summary>
        public override String ToString()
        {
            StringBuilder builder = new StringBuilder(TABLE);
            return builder.ToString();
        }

        /// <summary>
        /// Two customers are equal when their SeqNum values match, whatever their other data; any
        /// two unsaved instances, both with SeqNum 0, therefore compare equal. The is test also
        /// accepts subclasses of Customer.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && obj is Customer && ((Customer)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Consistent with Equals since both use only SeqNum. The hash changes when an insert
        /// assigns SeqNum or a delete clears it, so an instance held in a hash-based collection
        /// across such a call is no longer found under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion

        #region AddOn Members
        /// <summary>
        /// Hook called by the constructors and Merge. Only the default constructor passes true; the
        /// copy and reader constructors and Merge pass false, which does nothing here. It reads
        /// DbLogon.SystemConfiguration, so constructing any Customer needs that configuration to be
        /// available.
        /// </summary>
        protected override void AddOnInit(Boolean isDefaultConstructor)
        {
            if (isDefaultConstructor)
            {
                // The change flags start false; PreSave recomputes them anyway before each save.
                _custNameNumberChange = false;
                _busCustNameNumberChange = false;
                _custForProjectOnlyChange = false;

                // New customers start active. Like the lines below, this sets only the property,
                // so Status differs from its blank cache until the row is inserted and reloaded.
                this.Status = true;
                // SeqNum is still 0 here, so GetDefaultPriceLevel returns the configured default
                // without querying the database.
                this.PriceLevel = GetDefaultPriceLevel(this.SeqNum);
                // Writes P_Type through MemberType's setter, and the next line writes CMProspect
                // through ProspectFlag's setter.
                this.MemberType = MemberType.Standalone;
                this.ProspectFlag = ProspectFlag.Customer;
                // Both export modes take the same CustomerNameExport setting and land as text in
                // ExportShipBus and ExportSoldBus through the properties' setters.
                this.UseShipBusinessName = DbLogon.SystemConfiguration.CustomerSettings.CustomerNameExport;
                this.UseSoldBusinessName = DbLogon.SystemConfiguration.CustomerSettings.CustomerNameExport;
                // AllowMail and AllowCalls are both derived from the configured
                // CustomerContactType through CustomerContactTypeHelper.
                this.AllowMail = CustomerContactTypeHelper.AllowMail(DbLogon.SystemConfiguration.CustomerSettings.CustomerContactType);
                this.AllowCalls = CustomerContactTypeHelper.AllowCalls(DbLogon.SystemConfiguration.CustomerSettings.CustomerContactType);
            }
        }
        #endregion // AddOn Members

        #region ICommentRecSeqnumProvider
        /// <summary>
        /// Comments are filed against SeqNum, so a customer not yet saved offers 0.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get
            {
                return this.SeqNum;
            }
        }
        #endregion // ICommentRecSeqnumProvider

        #region IAttachmentParameterProvider
        /// <summary>
        /// Attachments for every customer fall into the CMCustomer picture group.
        /// </summary>
        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                return PictureGroups.CMCustomer;
            }
        }

        /// <summary>
        /// Attachment parameters count as valid only once the customer has a stored SeqNum.
        /// </summary>
        public Boolean HasValidParams
        {
            get
            {
                return this.SeqNum != 0;
            }
        }

        /// <summary>
        /// SeqNum as text, e.g. "1042"; the second and third parameters are always null.
        /// </summary>
        public String AttachmentParam1
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        public String AttachmentParam2
        {
            get
            {
                return null;
            }
        }

        public String AttachmentParam3
        {
            get
            {
                return null;
            }
        }
        #endregion // IAttachmentParameterProvider

        #region ILockable Members
        /// <summary>
        /// Locks taken on this object are of LockType.Customer and keyed by SeqNum alone;
        /// LockValue2 and LockValue3 are null.
        /// </summary>
        public LockType LockType
        {
            get
            {
                return LockType.Customer;
            }
        }

        /// <summary>
        /// SeqNum boxed as an object; for an unsaved customer this is 0.
        /// </summary>
        public object LockValue1
        {
            get
            {
                return this.SeqNum;
            }
        }

        public object LockValue2
        {
            get
            {
                return null;
            }
        }

        public object LockValue3
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region DataValidator Implementation
        /// <summary>
        /// Each call creates a new CustomerValidator over this instance; Save and Delete call it
        /// once per operation.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new CustomerValidator(this);
        }
        #endregion

        #region Save Method Helpers
        /// <summary>
        /// Runs at the start of both Save paths, before validation. It resets and then sets the
        /// three change flags and stamps the edit fields on the object. On update the flag checks
        /// query the stored row, so they must run before the UPDATE writes the new name and phone.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, Boolean skipValidation)
        {
            _custNameNumberChange = false;
            _busCustNameNumberChange = false;
            _custForProjectOnlyChange = false;

            // On insert there is no stored row to compare with, so the flag for the active naming
            // mode is simply set.
            if (operationResponseList.Operation == ModelOperation.Insert)
            {
                // Business naming marks a Bus_Sold change; any other mode marks a Cust_Name
                // change.
                if (this.UseSoldBusinessName == CustomerNameExport.Business)
                {
                    _busCustNameNumberChange = true;
                }
                else
                {
                    _custNameNumberChange = true;
                }

                // Always set on insert, so PostSave refreshes the CMCOLHDR rows carrying this
                // SeqNum.
                _custForProjectOnlyChange = true;

                // Both dates get the same Date.Now object and both user fields the current
                // DbLogon.Username, so the INSERT writes them; PostSave then writes the dates
                // again and the names in upper case.
                this.DateEntered = this.DateEdited = Date.Now;
                this.CMCreatedBy = this.CMEditedBy = DbLogon.Username;
            }
            else
            {
                // Each check returns true when the stored row no longer holds the current name and
                // formatted telephone, i.e. when a change is about to be written; any query
                // failure gives false.
                _custNameNumberChange = this.CheckCustNameNumberChange();
                _busCustNameNumberChange = this.CheckBusCustNameNumberChange();
                _custForProjectOnlyChange = this.CheckCustNameNumberProjectOnlyChange();

                // Only the edit stamps change on update; DateEntered and CMCreatedBy keep their
                // loaded values.
                this.DateEdited = Date.Now;
                this.CMEditedBy = DbLogon.Username;
            }
        }

        /// <summary>
        /// Runs after the write inside Save and acts only when the response holds no error. It
        /// propagates name and phone changes, then stamps DateEdited and CMEditedBy (plus
        /// DateEntered and CMCreatedBy on insert) directly in the row, and finally refreshes
        /// LastChangedDateTime for the next update's concurrency check.
        /// </summary>
        protected override void PostSave(OperationResponseList operationResponseList, Boolean skipValidation)
        {
            if (!operationResponseList.IsError)
            {
                // Uses the flags PreSave set; on update they were computed before the write and so
                // still describe what changed.
                this.PropagateNameNumberChanges();

                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Only an insert fills the two placeholders. Then the text reads "SET
                    // [DateEntered]=@DateEntered, [DateEdited]=@DateEdited,
                    // [CMCreatedBy]=@CMCreateddBy, [CMEditedBy]=@CMEditedBy WHERE
                    // [SeqNum]=@SeqNum"; on update they are empty and only DateEdited and
                    // CMEditedBy are set. The name @CMCreateddBy must match between this text and
                    // the AddWithValue call below.
                    command.CommandText = String.Format("UPDATE [dbo].[Customer] SET {0} [DateEdited]=@DateEdited, {1} [CMEditedBy]=@CMEditedBy WHERE [SeqNum]=@SeqNum", operationResponseList.Operation == ModelOperation.Insert ? @"[DateEntered]=@DateEntered," : "", operationResponseList.Operation == ModelOperation.Insert ? @"[CMCreatedBy]=@CMCreateddBy," : "");
                    // All five parameters are added for both operations; on update @DateEntered
                    // and @CMCreateddBy are simply not referenced by the text. Each Date.Now call
                    // yields a fresh value, so the stamps written here can differ from those
                    // PreSave set.
                    SqlHelper.AddWithValue(command, "@DateEntered", Date.Now);
                    SqlHelper.AddWithValue(command, "@DateEdited", Date.Now);
                    // User names are upper-cased here, while PreSave stores DbLogon.Username as
                    // given, so the upper-case form is what remains in the row after a save.
                    SqlHelper.AddWithValue(command, "@CMCreateddBy", DbLogon.Username.ToUpper());
                    SqlHelper.AddWithValue(command, "@CMEditedBy", DbLogon.Username.ToUpper());
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                    // This UPDATE is keyed on SeqNum alone, without the concurrency guard, and it
                    // does not touch the object: DateEdited and CMEditedBy in memory keep the
                    // values loaded by Refresh.
                    if (SqlHelper.ExecuteUpdate(command) == true)
                    {
                        // Only LastChangedDateTime is read back, through GetLastChangedDateTime
                        // with the table name, so the next UPDATE's WHERE clause compares against
                        // the value stored after this stamping; its cache field is left as Refresh
                        // set it.
                        this.LastChangedDateTime = GetLastChangedDateTime(TABLE);
                    }
                }
            }
        }

        /// <summary>
        /// Under company naming only, counts rows with this SeqNum whose Cust_Name and Telephone1
        /// equal the current Cust_Name and formatted Telephone1. A count of 0 means the stored row
        /// differs and returns true; with any other naming mode, or on an exception, the result is
        /// false.
        /// </summary>
        private Boolean CheckCustNameNumberChange()
        {
            Boolean bRet = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (this.UseSoldBusinessName == CustomerNameExport.Company)
                    {
                        command.CommandText =
                             "SELECT COUNT(*) FROM [dbo].[Customer] WITH(NOLOCK) WHERE [Cust_Name]=@CustName AND [Telephone1]=@Telephone AND [SeqNum]=@SeqNum";

                        SqlHelper.AddWithValue(command, "@CustName", SqlDbType.VarChar, CUST_NAME_SIZE, this.Cust_Name);
                        // The phone is compared after FormatTelephone, so a stored number in
                        // another format also counts as a change: a stored "5551234567" with
                        // current text "5551234567" under the dashed format is compared as
                        // "555-123-4567", the count is 0 and a change is reported.
                        SqlHelper.AddWithValue(command, "@Telephone", SqlDbType.VarChar, TELEPHONE1_SIZE, FormatTelephone(this.Telephone1));
                        SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                        // 1 is passed as ExecuteScalar's fallback value; if it is ever returned,
                        // the comparison with 0 fails and no change is reported.
                        bRet = SqlHelper.ExecuteScalar<Int32>(command, 1) == 0;
                    }
                }
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Same test as CheckCustNameNumberChange but on Bus_Sold and only under business naming;
        /// it too returns false on exceptions.
        /// </summary>
        private Boolean CheckBusCustNameNumberChange()
        {
            Boolean bRet = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (this.UseSoldBusinessName == CustomerNameExport.Business)
                    {
                        command.CommandText = "SELECT COUNT(*) FROM [dbo].[Customer] WITH(NOLOCK) WHERE [Bus_Sold]=@CustName AND [Telephone1]=@Telephone AND [SeqNum]=@SeqNum";
                        // Bus_Sold is bound with BUS_SOLD_SIZE, and the phone is formatted as in
                        // the company check.
                        SqlHelper.AddWithValue(command, "@CustName", SqlDbType.VarChar, BUS_SOLD_SIZE, this.Bus_Sold);
                        SqlHelper.AddWithValue(command, "@Telephone", SqlDbType.VarChar, TELEPHONE1_SIZE, FormatTelephone(this.Telephone1));
                        SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                        bRet = SqlHelper.ExecuteScalar<Int32>(command, 1) == 0;
                    }
                }
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Compares Cust_Name and formatted Telephone1 with the stored row whatever the naming
        /// mode, feeding the flag that keeps CMCOLHDR in step even when business naming is active.
        /// </summary>
        private Boolean CheckCustNameNumberProjectOnlyChange()
        {
            Boolean bRet = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT COUNT(*) FROM [dbo].[Customer] WITH(NOLOCK) WHERE [Cust_Name]=@CustName AND [Telephone1]=@Telephone AND [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@CustName", SqlDbType.VarChar, CUST_NAME_SIZE, this.Cust_Name);
                    SqlHelper.AddWithValue(command, "@Telephone", SqlDbType.VarChar, TELEPHONE1_SIZE, FormatTelephone(this.Telephone1));
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                    bRet = SqlHelper.ExecuteScalar<Int32>(command, 1) == 0;
                }
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Copies this customer's name and telephones into related tables and links rows that match
        /// by name and phone but carry no customer key yet. Each table gets two statements per
        /// active flag: one rewrites the name on rows already carrying this SeqNum, one sets
        /// CustSeqNum (or Cust_SeqNumber) on rows where it is 0. All statements share one command
        /// and its parameters, with CommandText swapped between runs.
        /// </summary>
        private void PropagateNameNumberChanges()
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // Parameters are bound once for every statement below; a statement that does not
                // reference some of them simply leaves them unused.
                SqlHelper.AddWithValue(command, "@CustName", SqlDbType.VarChar, CUST_NAME_SIZE, this.Cust_Name);
                SqlHelper.AddWithValue(command, "@BusName", SqlDbType.VarChar, BUS_SOLD_SIZE, this.Bus_Sold);
                // @Telephone holds the formatted Telephone1 and is the value matched in the
                // linking statements.
                SqlHelper.AddWithValue(command, "@Telephone", SqlDbType.VarChar, TELEPHONE1_SIZE, FormatTelephone(this.Telephone1));
                // Despite its name, @Telephone1 carries the formatted Telephone2 and is used only
                // for Tele2 in CMCOLHDR; it is sized with TELEPHONE2_SIZE.
                SqlHelper.AddWithValue(command, "@Telephone1", SqlDbType.VarChar, TELEPHONE2_SIZE, FormatTelephone(this.Telephone2));
                SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                // Header
                if (_custNameNumberChange)
                {
                    // Each statement here has its own empty catch, so a failure on one skips only
                    // that statement and the rest still run, with nothing logged.
                    try
                    {
                        // Renames header rows linked to this customer that have an empty AgeFrom;
                        // the [CustSeqNum]<>0 test keeps a key of 0 from matching every unlinked
                        // row.
                        command.CommandText = "UPDATE [dbo].[Header] SET [Cust_Name]=@CustName WHERE [AgeFrom]='' AND [CustSeqNum]=@SeqNum AND [CustSeqNum]<>0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        // Links header rows that have no customer yet (CustSeqNum 0) and match the
                        // name and formatted phone exactly, e.g. a header saved with "Smith, John"
                        // and "555-123-4567" before this customer existed receives its SeqNum.
                        command.CommandText = "UPDATE [dbo].[Header] SET [CustSeqNum]=@SeqNum WHERE [AgeFrom]='' AND [Cust_Name]=@CustName AND [Telephone1]=@Telephone AND [CustSeqNum]=0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }

                // Business-name variants of the two header statements, using Bus_Sold as the name
                // to write and to match.
                if (_busCustNameNumberChange)
                {
                    try
                    {
                        command.CommandText = "UPDATE [dbo].[Header] SET [Cust_Name]=@BusName WHERE [AgeFrom]='' AND [CustSeqNum]=@SeqNum AND [CustSeqNum]<>0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        command.CommandText = "UPDATE [dbo].[Header] SET [CustSeqNum]=@SeqNum WHERE [AgeFrom]='' AND [Cust_Name]=@BusName AND [Telephone1]=@Telephone AND [CustSeqNum]=0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }

                // Estimate
                if (_custNameNumberChange)
                {
                    try
                    {
                        // Estimate rows are renamed by CustSeqNum alone, without the AgeFrom
                        // condition the header rename uses, while the linking statement below does
                        // filter on AgeFrom.
                        command.CommandText = "UPDATE [dbo].[Estimate] SET [Cust_Name]=@CustName WHERE [CustSeqNum]=@SeqNum AND [CustSeqNum]<>0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        command.CommandText = "UPDATE [dbo].[Estimate] SET [CustSeqNum]=@SeqNum WHERE [AgeFrom]='' AND [Cust_Name]=@CustName AND [Telephone1]=@Telephone AND [CustSeqNum]=0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }

                if (_busCustNameNumberChange)
                {
                    try
                    {
                        command.CommandText = "UPDATE [dbo].[Estimate] SET [Cust_Name]=@BusName WHERE [CustSeqNum]=@SeqNum AND [CustSeqNum]<>0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        command.CommandText = "UPDATE [dbo].[Estimate] SET [CustSeqNum]=@SeqNum WHERE [AgeFrom]='' AND [Cust_Name]=@BusName AND [Telephone1]=@Telephone AND [CustSeqNum]=0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }

                // JeHdrWin
                if (_custNameNumberChange)
                {
                    try
                    {
                        // JeHdrWin uses the columns CustName, Cust_SeqNumber and Telephone in
                        // place of the Cust_Name, CustSeqNum and Telephone1 used for Header and
                        // Estimate.
                        command.CommandText = "UPDATE [dbo].[JeHdrWin] SET [CustName]=@CustName WHERE [Cust_SeqNumber]=@SeqNum AND [Cust_SeqNumber]<>0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        command.CommandText = "UPDATE [dbo].[JeHdrWin] SET [Cust_SeqNumber]=@SeqNum WHERE [CustName]=@CustName AND [Telephone]=@Telephone AND [Cust_SeqNumber]=0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }
                if (_busCustNameNumberChange)
                {
                    try
                    {
                        command.CommandText = "UPDATE [dbo].[JeHdrWin] SET [CustName]=@BusName WHERE [Cust_SeqNumber]=@SeqNum AND [Cust_SeqNumber]<>0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        command.CommandText = "UPDATE [dbo].[JeHdrWin] SET [Cust_SeqNumber]=@SeqNum WHERE [CustName]=@BusName AND [Telephone]=@Telephone AND [Cust_SeqNumber]=0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }

                // Receipt
                if (_custNameNumberChange)
                {
                    try
                    {
                        // Receipt rows are found through Header: each receipt whose Inv_Num
                        // belongs to a header linked to this customer with an empty AgeFrom gets
                        // the name. The header linking above runs first, so headers linked moments
                        // ago are included.
                        command.CommandText = "UPDATE [dbo].[Receipt] SET [Cust_Name]=@CustName WHERE [Inv_Num] IN (SELECT [Inv_Num] FROM [dbo].[Header] WHERE CustSeqNum=@SeqNum AND [AgeFrom]='' AND [CustSeqNum]<>0)";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }
                if (_busCustNameNumberChange)
                {
                    // This statement runs outside a try block, so an exception here propagates to
                    // Save's catch, and the statements after it and PostSave's stamping UPDATE do
                    // not run.
                    command.CommandText = "UPDATE [dbo].[Receipt] SET [Cust_Name]=@BusName WHERE [Inv_Num] IN (SELECT [Inv_Num] FROM [dbo].[Header] WHERE CustSeqNum=@SeqNum AND [AgeFrom]='' AND [CustSeqNum]<>0)";
                    SqlHelper.ExecuteUpdate(command);
                }

                // SalesMan
                if (_custNameNumberChange)
                {
                    try
                    {
                        // SalesMan rows are reached the same way as Receipt rows, through the
                        // Inv_Num of headers linked to this customer.
                        command.CommandText = "UPDATE [dbo].[SalesMan] SET [Cust_Name]=@CustName WHERE [Inv_Num] IN (SELECT [Inv_Num] FROM [dbo].[Header] WHERE [CustSeqNum]=@SeqNum AND [AgeFrom]='' AND [CustSeqNum]<>0)";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }
                if (_busCustNameNumberChange)
                {
                    // Also outside a try block, with the same effect on failure as the Receipt
                    // business statement.
                    command.CommandText = "UPDATE [dbo].[SalesMan] SET [Cust_Name]=@BusName WHERE [Inv_Num] IN (SELECT [Inv_Num] FROM [dbo].[Header] WHERE [CustSeqNum]=@SeqNum AND [AgeFrom]='' AND [CustSeqNum]<>0)";
                    SqlHelper.ExecuteUpdate(command);
                }

                // CMCOLHDR
                if (_custNameNumberChange || _custForProjectOnlyChange)
                {
                    // CMCOLHDR is updated when the company-name flag or the naming-independent
                    // flag is set; on insert the latter is always true.
                    try
                    {
                        // Writes the current Cust_Name as PrimaryContact and both formatted
                        // telephones into CMCOLHDR rows linked to this customer.
                        command.CommandText = "UPDATE [dbo].[CMCOLHDR] SET [PrimaryContact]=@CustName,[Tele1]=@Telephone,[Tele2]=@Telephone1 WHERE [CustSeqNum]=@SeqNum AND [CustSeqNum]<>0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }
                if (_busCustNameNumberChange)
                {
                    try
                    {
                        // Under business naming only the telephones are written; PrimaryContact
                        // changes only if the naming-independent flag also triggered the statement
                        // above.
                        command.CommandText = "UPDATE [dbo].[CMCOLHDR] SET [Tele1]=@Telephone,[Tele2]=@Telephone1 WHERE [CustSeqNum]=@SeqNum AND [CustSeqNum]<>0";
                        SqlHelper.ExecuteUpdate(command);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }
        #endregion // Save Methoder

        #region Properties
        /// <summary>
        /// Naming mode for the sold-to side, stored as text in ExportSoldBus; the conversion in
        /// each direction is done by FromDatabaseString and ToDatabaseString. PreSave and the
        /// name/phone checks branch on this value.
        /// </summary>
        public CustomerNameExport UseSoldBusinessName
        {
            get { return ExportSoldBus.FromDatabaseString(); }
            set { ExportSoldBus = value.ToDatabaseString(); }
        }

        /// <summary>
        /// Same mapping for the ship-to side through ExportShipBus; nothing in this class branches
        /// on it.
        /// </summary>
        public CustomerNameExport UseShipBusinessName
        {
            get { return ExportShipBus.FromDatabaseString(); }
            set { ExportShipBus = value.ToDatabaseString(); }
        }

        /// <summary>
        /// MemberType is stored as text in P_Type; AddOnInit sets it to Standalone for new
        /// customers.
        /// </summary>
        public MemberType MemberType
        {
            get { return MemberTypeExtension.FromDatabaseString(P_Type); }
            set { P_Type = value.ToDatabaseString(); }
        }

        /// <summary>
        /// Stored as a raw byte in CMProspect.
        /// </summary>
        public ProspectFlag ProspectFlag
        {
            // Any byte converts, so a stored value with no matching enum member yields an unnamed
            // ProspectFlag value rather than an error.
            get { return (ProspectFlag)Convert.ToInt32(CMProspect); }
            set { CMProspect = (Byte)value; }
        }
        #endregion // Properties

        #region Static Methods
        /// <summary>
        /// Splits a combined name such as "Smith, John" into first name "John" and last name
        /// "Smith" and delegates; Split runs twice on the same input, once for each part.
        /// </summary>
        public static Int32 CustomerExists(String custname, String phone1)
        {
            return CustomerExists((Split(custname))[0], (Split(custname))[1], phone1);
        }

        /// <summary>
        /// Returns the SeqNum of a customer whose Cust_Name or Bus_Sold matches the name in "Last,
        /// First" or "Last,First" form and whose Telephone1 matches phone1 once both pass through
        /// dbo.DeformatPhoneNumber. With no match the fallback 0 comes back. Exceptions are not
        /// caught here and reach the caller.
        /// </summary>
        public static Int32 CustomerExists(String firstname, String lastname, String phone1)
        {
            Int32 customerSeqNum = 0;
            // Format gives "Smith, John" for ("John", "Smith"); the comma-without-space form is
            // built separately for @CustName2.
            String name = Format(firstname, lastname);

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText =
                "SELECT [SeqNum] FROM [dbo].[Customer] WHERE (([Cust_Name]=@CustName OR [Cust_Name]=@CustName2) AND dbo.DeformatPhoneNumber([Telephone1])=dbo.DeformatPhoneNumber(@Phone)) OR (([Bus_Sold]=@CustName OR [Bus_Sold]=@CustName2) AND dbo.DeformatPhoneNumber([Telephone1])=dbo.DeformatPhoneNumber(@Phone))";

                SqlHelper.AddWithValue(command, "@CustName", SqlDbType.VarChar, 80, name);
                // For a name without a first part, e.g. "Acme Inc." split to ("", "Acme Inc."),
                // this becomes "Acme Inc.," with a trailing comma, which a stored name would have
                // to contain literally to match.
                SqlHelper.AddWithValue(command, "@CustName2", SqlDbType.VarChar, 80, lastname + @"," + firstname);
                // The phone is bound with a literal size of 13 and compared only after both sides
                // pass through dbo.DeformatPhoneNumber.
                SqlHelper.AddWithValue(command, "@Phone", SqlDbType.VarChar, 13, phone1);
                // 0 is the fallback when no row matches; a single value is returned, so with
                // several matching customers only one SeqNum is reported.
                customerSeqNum = SqlHelper.ExecuteScalar<Int32>(command, 0);
            }

            return customerSeqNum;
        }

        /// <summary>
        /// Looks up a referring member's key, name and business name by SeqNum. The tuple (0, "",
        /// "") comes back when no row matches or when anything fails, including a NULL name column,
        /// which GetString cannot read.
        /// </summary>
        public static (Int32 ReferringMemberSeqnum, String ReferringMemberName, String ReferringMemberBusinessName) GetReferringMemberName(Int32 referringMemberSeqnum)
        {
            (Int32 ReferringMemberSeqnum, String ReferringMemberName, String ReferringMemberBusinessName) result = (0, "", "");

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT C.[SeqNum], C.[Cust_Name] AS [ReferringMemberName], C.[Bus_Sold] AS [ReferringMemberBusinessName] FROM [dbo].[Customer] C WITH(NOLOCK) WHERE C.[SeqNum]= @SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", referringMemberSeqnum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Reads by ordinal: 0 the SeqNum, 1 the aliased Cust_Name, 2 the
                            // aliased Bus_Sold.
                            result = (rs.GetInt32(0), rs.GetString(1), rs.GetString(2));
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = (0, "", "");
            }

            return (result);
        }

        /// <summary>
        /// Starts from the configured OrderEntry.DefaultPriceLevel. Only when price levels are in
        /// use and the key is positive is the Change column read and, if at least 1, truncated to
        /// int and used instead: Change 2.7 gives level 2, while 0.5 or no matching row keeps the
        /// default. Exceptions are not caught here.
        /// </summary>
        public static int GetDefaultPriceLevel(int customerSeqNum)
        {
            int priceLevel = DbLogon.SystemConfiguration.OrderEntry.DefaultPriceLevel;

            if (DbLogon.SystemConfiguration.CommonSettings.UsePriceLevel != Zenlavo.Model.Flags.UsePriceLevel.DoNotUse && customerSeqNum > 0)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [Change] FROM [dbo].[Customer] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", customerSeqNum);
                    // The fallback 0 keeps the default when no row is found, since 0 fails the >=
                    // 1 test.
                    double value = SqlHelper.ExecuteScalar<double>(command, 0);
                    if (value >= 1)
                    {
                        // The cast truncates toward zero, so 3.99 becomes 3.
                        priceLevel = (int)value;
                    }
                }
            }
            return priceLevel;
        }

        /// <summary>
        /// Splits a stored name into {first, last}; both are "" for a null or blank name. A name
        /// without a comma, or containing "INC." or " INC" (case-sensitive), is taken whole as the
        /// last name. Otherwise "Smith, John" gives {"John", "Smith"}, and with more commas only
        /// the text before the first one is kept, as the last name, e.g. "Smith,John,Jr" gives {"",
        /// "Smith"}.
        /// </summary>
        public static string[] Split(String name)
        {
            String[] split = new String[2];
            split[0] = "";
            split[1] = "";

            if (!String.IsNullOrWhiteSpace(name))
            {
                // The INC tests keep business names whole: "Acme, INC." stays as last name "Acme,
                // INC.", whereas "Acme, Inc." fails the case-sensitive tests and splits into
                // {"Inc.", "Acme"}.
                if (!name.Contains(",") || name.Contains("INC.") || name.Contains(" INC"))
                {
                    split[1] = name.Trim();
                }
                else
                {
                    String[] arr = name.Split(new Char[] { ',' });
                    if (arr.Length == 1)
                    {
                        split[1] = arr[0].Trim();
                    }
                    else if (arr.Length == 2)
                    {
                        // The part after the comma becomes the first name and the part before it
                        // the last, both trimmed.
                        split[0] = arr[1].Trim();
                        split[1] = arr[0].Trim();
                    }
                    if (arr.Length > 2)
                    {
                        split[1] = arr[0].Trim();
                        String.Join(",", arr, 1, arr.Length - 2);
                    }
                }

            }
            return split;
        }

        /// <summary>
        /// Out-parameter form of Split with the same rules, e.g. "Smith, John" sets firstname
        /// "John" and lastname "Smith".
        /// </summary>
        public static void Split(String name, out String firstname, out String lastname)
        {
            String[] split = Split(name);
            firstname = split[0];
            lastname = split[1];
        }

        /// <summary>
        /// Inverse of Split for the two-part case: builds "Last, First" from trimmed parts,
        /// dropping a blank part and its separator. For example ("John", "Smith") gives "Smith,
        /// John", ("", "Smith") gives "Smith", (" John ", null) gives "John", and two blank parts
        /// give "".
        /// </summary>
        public static String Format(String firstname, String lastname)
        {
            String name = "";

            if (!String.IsNullOrWhiteSpace(lastname))
            {
                name = lastname.Trim();
            }
            if (!String.IsNullOrWhiteSpace(firstname))
            {
                if (name.Length > 0)
                {
                    name += ", ";
                }
                name += firstname.Trim();
            }

            return name;
        }

        public static String FormatTelephone(String unformattedPhone)
        {
            String formattedPhone = unformattedPhone;

            try
            {
                String format = DbLogon.SystemConfiguration.CommonSettings.TelephoneFormat;

                if (format == "@s12")
                {
                    if (unformattedPhone == null)
                    {
                        formattedPhone = "";
                    }
                    else
                    {
                        formattedPhone = unformattedPhone.Trim();
                    }
                }
                else
                {
                    // Padding on the left makes short numbers lose their leading groups: "1234567"
                    // becomes "   1234567", giving groups "", "123" and "4567". Digits past the
                    // tenth are dropped by the substrings, e.g. "15551234567" gives "155", "512"
                    // and "3456".
                    unformattedPhone = UnFormatTelephone(unformattedPhone).PadLeft(10, ' ');
                    String[] phone = new String[3];
                    // Trim removes the padding, so an all-space group is empty and its separator
                    // is left out below.
                    phone[0] = unformattedPhone.Substring(0, 3).Trim();
                    phone[1] = unformattedPhone.Substring(3, 3).Trim();
                    phone[2] = unformattedPhone.Substring(6, 4).Trim();

                    if (format == @"@k###-###-####kb")
                    {
                        // Dash format: "5551234567" gives "555-123-4567" and "1234567" gives
                        // "123-4567"; a null or digit-free input gives "".
                        formattedPhone = phone[0] + ((phone[0].Length > 0) ? "-" : "") + phone[1] + ((phone[1].Length > 0) ? "-" : "") + phone[2];
                    }
                    else if (format == @"@k###/###-####kb")
                    {
                        // Same grouping with "/" after the first group, e.g. "555/123-4567".
                        formattedPhone = phone[0] + ((phone[0].Length > 0) ? "/" : "") + phone[1] + ((phone[1].Length > 0) ? "-" : "") + phone[2];
                    }
                    else if (format == @"@k###.###.####kb")
                    {
                        // Dots between all groups, e.g. "555.123.4567".
                        formattedPhone = phone[0] + ((phone[0].Length > 0) ? "." : "") + phone[1] + ((phone[1].Length > 0) ? "." : "") + phone[2];
                    }
                    else
                    {
                        // Any other format returns the digits without padding, e.g. "(555)
                        // 123-4567" becomes "5551234567".
                        formattedPhone = unformattedPhone.Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
            return formattedPhone;
        }

        public static String UnFormatTelephone(String telephone)
        {
            if (String.IsNullOrWhiteSpace(telephone))
            {
                return "";
            }
            if (DbLogon.SystemConfiguration.CommonSettings.TelephoneFormat == "@s12")
            {
                return telephone;
            }
            // E.g. "(555) 123-4567" becomes "5551234567".
            return new String(telephone.Where(Char.IsDigit).ToArray());
        }

        /// <summary>
        /// Builds printable address lines: each non-blank street line trimmed, then one line
        /// joining city, state and zip, then the trimmed county when given. The city/state/zip line
        /// is always added, even when empty, so the list is never empty; all arguments null give a
        /// list holding just "". Example: ("1 Main St", null, "Springfield", "IL", "62701") gives
        /// "1 Main St" and "Springfield, IL 62701".
        /// </summary>
        public static List<String> FormatAddress(String address1, String address2 = null, String city = null, String state = null, String zip = null, String county = null)
        {
            List<String> addressArray = new List<string>();

            if (!String.IsNullOrWhiteSpace(address1))
            {
                addressArray.Add(address1.Trim());
            }
            if (!String.IsNullOrWhiteSpace(address2))
            {
                addressArray.Add(address2.Trim());
            }

            String line = "";

            // Separators appear only between present parts: city and zip without a state give
            // "Springfield 62701", and a zip alone gives "62701".
            if (!String.IsNullOrWhiteSpace(city))
            {
                line = city.Trim();
            }
            if (!String.IsNullOrWhiteSpace(state))
            {
                if (line.Length > 0)
                {
                    line = line + ", " + state.Trim();
                }
                else
                {
                    line = state.Trim();
                }
            }

            if (!String.IsNullOrWhiteSpace(zip))
            {
                if (line.Length > 0)
                {
                    line = line + " " + zip.Trim();
                }
                else
                {
                    line = zip.Trim();
                }
            }

            addressArray.Add(line);

            // The last parameter is named county and becomes its own line after city/state/zip.
            if (!String.IsNullOrWhiteSpace(county))
            {
                addressArray.Add(county.Trim());
            }

            return addressArray;
        }

        /// <summary>
        /// Returns four name parts for export: [0] and [1] the sold-to first and last name, [2] and
        /// [3] the ship-to first and last name, each produced by Split. The customer row is found
        /// by exact Cust_Name, and its export flags decide whether the stored business name or the
        /// passed name is split. Any exception yields null instead of an array.
        /// </summary>
        public static String[] GetExportNames(String customerName, String shipToName)
        {
            String[] names = new String[4];

            try
            {
                String[] split;
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    // COALESCE substitutes 'I' for a NULL export flag and '' for a NULL business
                    // name, so the GetString calls below never meet NULL. If several customers
                    // share the name, only the first row read is used.
                    command.CommandText = "SELECT COALESCE ([ExportSoldBus], CAST('I' AS char(1))) AS [ExportSoldBus],COALESCE ([Bus_Sold], CAST('' AS varchar(80))) AS [Bus_Sold],COALESCE ([ExportShipBus], CAST('I' AS char(1))) AS [ExportShipBus],COALESCE ([Bus_Ship], CAST('' AS varchar(80))) AS [Bus_Ship] FROM [dbo].[Customer] WITH(NOLOCK) WHERE [Cust_Name]=@Custname";
                    // Bound without an explicit SQL type or size.
                    SqlHelper.AddWithValue(command, "@Custname", customerName);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            String str = rs.GetString(0).Trim();
                            // A blank flag or "B" in any case selects the stored Bus_Sold for
                            // splitting; any other value, including the 'I' substituted for NULL,
                            // splits the customerName argument instead.
                            if (str == "" || str.Equals("B", StringComparison.CurrentCultureIgnoreCase))
                            {
                                split = Split(rs.GetString(1).Trim());
                            }
                            else
                            {
                                split = Split(customerName);
                            }

                            names[0] = split[0];
                            names[1] = split[1];
                            // If the business name was blank, both parts come out empty and the
                            // passed customerName is split instead, so flag "B" with an empty
                            // Bus_Sold still yields the customer's own name.
                            if (names[0].Length == 0 && names[1].Length == 0)
                            {
                                split = Split(customerName);
                                names[0] = split[0];
                                names[1] = split[1];
                            }

                            // The ship-to side repeats the same rules with ExportShipBus, Bus_Ship
                            // and shipToName.
                            str = rs.GetString(2).Trim();
                            if (str == "" || str.Equals("B", StringComparison.CurrentCultureIgnoreCase))
                            {
                                split = Split(rs.GetString(3).Trim());
                            }
                            else
                            {
                                split = Split(shipToName);
                            }

                            names[2] = split[0];
                            names[3] = split[1];
                            if (names[2].Length == 0 && names[3].Length == 0)
                            {
                                split = Split(shipToName);
                                names[2] = split[0];
                                names[3] = split[1];
                            }
                        }
                        else
                        {
                            // No customer has that exact name, so both sides are split from the
                            // arguments as given.
                            split = Split(customerName);
                            names[0] = split[0];
                            names[1] = split[1];

                            split = Split(shipToName);
                            names[2] = split[0];
                            names[3] = split[1];
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Callers must be ready for null whenever the query or reading fails.
                names = null;
            }

            return names;
        }

        /// <summary>
        /// Lists the branch customers of a main customer: rows whose ReferringMember is mainSeqNum
        /// and whose P_Type is 'Client', limited to Status 1 when activeOnly is set. The keys are
        /// collected first and the full rows are then loaded through Get(List&lt;int&gt;). Any
        /// exception gives an empty list.
        /// </summary>
        public static List<Customer> GetBranchesForMain(Int32 mainSeqNum, Boolean activeOnly)
        {
            List<Customer> customers = new List<Customer>();
            try
            {
                List<Int32> branchSeqNums = new List<int>();
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The LEFT OUTER JOIN to JobType adds no condition to the WHERE clause.
                    // activeOnly only toggles the literal Status filter, so no parameter is needed
                    // for it.
                    command.CommandText = "SELECT C.[SeqNum] FROM [dbo].[Customer] C WITH(NOLOCK) LEFT OUTER JOIN [dbo].[JobType] J WITH(NOLOCK) ON C.[Cust_Type]=J.JobType WHERE C.[ReferringMember]=@MainSeqNum AND C.[P_Type]='Client' " + (activeOnly ? " AND C.[Status]=1 " : " ") + " ORDER BY C.[Cust_Name] ASC";
                    // Added through ADO.NET's Parameters.AddWithValue directly, which infers an
                    // int parameter from mainSeqNum.
                    command.Parameters.AddWithValue("@MainSeqNum", mainSeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            branchSeqNums.Add(rs.GetInt32(0));
                        }
                    }
                }
                // The second query runs after the reader above has closed, on a new command
                // obtained inside Get.
                customers = Get(branchSeqNums);
            }
            catch (Exception)
            {
                customers = new List<Customer>();
            }
            return customers;
        }

        /// <summary>
        /// Loads customers whose LastChangedDateTime is after start, plus customers linked to any
        /// Header whose Del_Date equals today's date as text. Each row goes through the reader
        /// constructor. An exception is logged and the customers already read are returned.
        /// </summary>
        public static List<Customer> GetByLastChangedDate(DateTime start)
        {
            List<Customer> customer = new List<Customer>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + " Where [Customer].[LastChangedDateTime] > @start OR [SeqNum] In (Select [CustSeqNum] from [Header] Where [Header].[Del_Date] = @Today)";
                    SqlHelper.AddWithValue(command, "@start", start);
                    // Today is passed as the string form of Date.Now, so a header's Del_Date must
                    // hold the same text to match.
                    SqlHelper.AddWithValue(command, "@Today", Date.Now.ToString());

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            customer.Add(new Customer(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The list is not cleared here, unlike in Get(List<int>), so a failure part-way
                // through reading returns the rows read so far.
                LOG.Error(ex);
            }
            return customer;
        }
        #endregion

    }
}
