/*
 * Maps one row of the dbo.ECMaster SQL Server table to an object that can load, insert, update and
 * delete that row. Each column has a public property and a private cached field. Loading sets
 * both, callers edit only the properties, and Save compares the two to build an UPDATE that sets
 * just the changed columns. It then reloads the row so property and cache agree again. A new
 * object has SeqNum 0, so Save inserts it and takes the identity value the database returns. Get
 * and Refresh read rows through BASE_QUERY, and Init depends on that query's column order by
 * ordinal.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using System.Data;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// The CN_ constants name the table's columns, and the _SIZE constants give the VarChar
    /// parameter lengths used when strings are written. The save, validation and init hooks called
    /// here (PreSave, PostSave, PostDelete, GetDataValidator, EvalSqlString, AddOnInit) are
    /// inherited from AbstractModel and are called at fixed points in each operation.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ECMaster : AbstractModel 
    {
        /// <summary>
        /// The SQL strings below spell the table out as [dbo].[ECMaster] instead of using this
        /// constant, so renaming the table means editing those strings as well.
        /// </summary>
        public static readonly string TABLE = "ECMaster";
        
        /// <summary>
        /// SeqNum is the identity key. It is never in the INSERT column list or the UPDATE SET
        /// list, only in WHERE clauses, and its value comes from the database after an insert.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        
        public static readonly string CN_ClientName = "ClientName";
        public static readonly int CLIENTNAME_SIZE = 100;    
        
        public static readonly string CN_Address1 = "Address1";
        public static readonly int ADDRESS1_SIZE = 100;    
        
        public static readonly string CN_Address2 = "Address2";
        public static readonly int ADDRESS2_SIZE = 100;    
        
        public static readonly string CN_City = "City";
        public static readonly int CITY_SIZE = 100;    
        
        /// <summary>
        /// State, Country and CustNumber are int columns written through the sizeless parameter
        /// overload, as are the other numeric and flag columns below.
        /// </summary>
        public static readonly string CN_State = "State";
        
        public static readonly string CN_Country = "Country";
        
        public static readonly string CN_CustNumber = "CustNumber";
        
        /// <summary>
        /// The phone columns use a 10-character parameter length, the same as PrimaryPhone and Zip.
        /// </summary>
        public static readonly string CN_Phone1 = "Phone1";
        public static readonly int PHONE1_SIZE = 10;    
        
        public static readonly string CN_Phone2 = "Phone2";
        public static readonly int PHONE2_SIZE = 10;    
        
        public static readonly string CN_Email1 = "Email1";
        public static readonly int EMAIL1_SIZE = 100;    
        
        public static readonly string CN_Email2 = "Email2";
        public static readonly int EMAIL2_SIZE = 100;    
        
        public static readonly string CN_Contact1 = "Contact1";
        public static readonly int CONTACT1_SIZE = 100;    
        
        public static readonly string CN_Contact2 = "Contact2";
        public static readonly int CONTACT2_SIZE = 100;    
        
        public static readonly string CN_DUNS = "DUNS";
        public static readonly int DUNS_SIZE = 20;    
        
        /// <summary>
        /// Payment is a double, and Save compares it with exact equality, so any difference from
        /// the loaded value counts as a change.
        /// </summary>
        public static readonly string CN_Payment = "Payment";
        
        public static readonly string CN_UserCount = "UserCount";
        
        /// <summary>
        /// The flag columns from DirectDraft on are read back as bytes and turned into bools by
        /// Utilities.ConvertType. Save passes the bool itself as the parameter value.
        /// </summary>
        public static readonly string CN_DirectDraft = "DirectDraft";
        
        public static readonly string CN_ProductCatalog = "ProductCatalog";
        
        public static readonly string CN_Invoices = "Invoices";
        
        public static readonly string CN_PurchaseOrders = "PurchaseOrders";
        
        public static readonly string CN_AdvShipNotice = "AdvShipNotice";
        
        public static readonly string CN_ZENLAVOVersion = "ZENLAVOVersion";
        
        public static readonly string CN_Gateway = "Gateway";
        
        public static readonly string CN_NHMS = "NHMS";
        
        public static readonly string CN_SetupStatus = "SetupStatus";
        
        public static readonly string CN_ContractRcvdDate = "ContractRcvdDate";
        /// <summary>
        /// ContractRcvdDate, InstallDate, InActiveDate and LastWCDate are read from the reader as
        /// strings and parsed with Date.DateFromString.
        /// </summary>
        public static readonly int CONTRACTRCVDDATE_SIZE = 8;    
        
        public static readonly string CN_InstallDate = "InstallDate";
        public static readonly int INSTALLDATE_SIZE = 8;    
        
        public static readonly string CN_InActiveDate = "InActiveDate";
        public static readonly int INACTIVEDATE_SIZE = 8;    
        
        public static readonly string CN_WebServices = "WebServices";
        
        /// <summary>
        /// Updated is a byte column and stays a byte. Unlike the flag columns, it is not converted
        /// to bool.
        /// </summary>
        public static readonly string CN_Updated = "Updated";
        
        public static readonly string CN_Zip = "Zip";
        public static readonly int ZIP_SIZE = 10;    
        
        public static readonly string CN_LastWCDate = "LastWCDate";
        public static readonly int LASTWCDATE_SIZE = 8;    
        
        /// <summary>
        /// The four audit columns, InsertedBy through LastChangedDateTime, appear in BASE_QUERY but
        /// in neither the INSERT column list nor the UPDATE SET list, so this class only reads
        /// them. LastChangedDateTime also serves as a match condition in Save's UPDATE.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly int INSERTEDBY_SIZE = 100;    
        
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly int LASTCHANGEDBY_SIZE = 100;    
        
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        
        public static readonly string CN_HostedUser = "HostedUser";
        
        public static readonly string CN_PrimaryPhone = "PrimaryPhone";
        public static readonly int PRIMARYPHONE_SIZE = 10;    
        
        public static readonly string CN_WindowsService = "WindowsService";
        
        /// <summary>
        /// The column order here fixes the ordinals Init reads: SeqNum is 0 and WindowsService is
        /// 39. Adding, removing or reordering a column needs the same change in Init. The string
        /// ends in a space so callers can append "WHERE ..." directly. WITH(NOLOCK) reads without
        /// taking shared locks, so a read can see uncommitted changes from other transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ECMaster].[SeqNum],[ECMaster].[ClientName],[ECMaster].[Address1],[ECMaster].[Address2],[ECMaster].[City],[ECMaster].[State],[ECMaster].[Country],[ECMaster].[CustNumber],[ECMaster].[Phone1],[ECMaster].[Phone2],[ECMaster].[Email1],[ECMaster].[Email2],[ECMaster].[Contact1],[ECMaster].[Contact2],[ECMaster].[DUNS],[ECMaster].[Payment],[ECMaster].[UserCount],[ECMaster].[DirectDraft],[ECMaster].[ProductCatalog],[ECMaster].[Invoices],[ECMaster].[PurchaseOrders],[ECMaster].[AdvShipNotice],[ECMaster].[ZENLAVOVersion],[ECMaster].[Gateway],[ECMaster].[NHMS],[ECMaster].[SetupStatus],[ECMaster].[ContractRcvdDate],[ECMaster].[InstallDate],[ECMaster].[InActiveDate],[ECMaster].[WebServices],[ECMaster].[Updated],[ECMaster].[Zip],[ECMaster].[LastWCDate],[ECMaster].[InsertedBy],[ECMaster].[InsertedDateTime],[ECMaster].[LastChangedBy],[ECMaster].[LastChangedDateTime],[ECMaster].[HostedUser],[ECMaster].[PrimaryPhone],[ECMaster].[WindowsService] FROM [dbo].[ECMaster] WITH(NOLOCK) ";
        
        /// <summary>
        /// One NLog logger, named after the class. Every catch block here logs its exception to it
        /// and then turns the failure into a return value instead of rethrowing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ECMaster).FullName);
        
        /// <summary>
        /// These fields cache the column values as last loaded, or as set by a constructor. Save's
        /// UPDATE compares each property with its field here to decide which columns changed. Only
        /// the constructors, Init and Delete write these fields; ResetFromCached copies them back
        /// onto the properties.
        /// </summary>
        private int _seqNum;
        private string _clientName;
        private string _address1;
        private string _address2;
        private string _city;
        private int _state;
        private int _country;
        private int _custNumber;
        private string _phone1;
        private string _phone2;
        private string _email1;
        private string _email2;
        private string _contact1;
        private string _contact2;
        private string _dUNS;
        private double _payment;
        private int _userCount;
        private bool _directDraft;
        private bool _productCatalog;
        private bool _invoices;
        private bool _purchaseOrders;
        private bool _advShipNotice;
        /// <summary>
        /// Cache field for the ZENLAVOVersion property; the differing capitalisation does not
        /// matter because every access names the field directly.
        /// </summary>
        private int _zenlaVoVersion;
        private bool _gateway;
        private bool _nHMS;
        private int _setupStatus;
        private Date _contractRcvdDate;
        private Date _installDate;
        private Date _inActiveDate;
        private bool _webServices;
        private byte _updated;
        private string _zip;
        private Date _lastWCDate;
        private string _insertedBy;
        /// <summary>
        /// Both audit timestamps are nullable. A null LastChangedDateTime makes Save's UPDATE match
        /// the row with IS NULL.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private int _hostedUser;
        private string _primaryPhone;
        private bool _windowsService;
        
        /// <summary>
        /// Gives every property and cache field the same default (0, empty string, false or null).
        /// A fresh object therefore has SeqNum 0, counts as not yet in the database, and shows no
        /// changed column until a property is set.
        /// </summary>
        public ECMaster()
        {
            // Each line is a chained assignment. The cache field is assigned first, and that same
            // value then flows to the property, so both start equal.
            this.SeqNum = this._seqNum = 0;
            this.ClientName = this._clientName = "";
            this.Address1 = this._address1 = "";
            this.Address2 = this._address2 = "";
            this.City = this._city = "";
            this.State = this._state = 0;
            this.Country = this._country = 0;
            this.CustNumber = this._custNumber = 0;
            this.Phone1 = this._phone1 = "";
            this.Phone2 = this._phone2 = "";
            this.Email1 = this._email1 = "";
            this.Email2 = this._email2 = "";
            this.Contact1 = this._contact1 = "";
            this.Contact2 = this._contact2 = "";
            this.DUNS = this._dUNS = "";
            this.Payment = this._payment = 0;
            this.UserCount = this._userCount = 0;
            this.DirectDraft = this._directDraft = false;
            this.ProductCatalog = this._productCatalog = false;
            this.Invoices = this._invoices = false;
            this.PurchaseOrders = this._purchaseOrders = false;
            this.AdvShipNotice = this._advShipNotice = false;
            this.ZENLAVOVersion = this._zenlaVoVersion = 0;
            this.Gateway = this._gateway = false;
            this.NHMS = this._nHMS = false;
            this.SetupStatus = this._setupStatus = 0;
            // The Date properties start as null rather than empty, so code reading them on a new
            // object must allow for null.
            this.ContractRcvdDate = this._contractRcvdDate = null;
            this.InstallDate = this._installDate = null;
            this.InActiveDate = this._inActiveDate = null;
            this.WebServices = this._webServices = false;
            this.Updated = this._updated = 0;
            this.Zip = this._zip = "";
            this.LastWCDate = this._lastWCDate = null;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            this.HostedUser = this._hostedUser = 0;
            this.PrimaryPhone = this._primaryPhone = "";
            this.WindowsService = this._windowsService = false;
            // AddOnInit runs at the end of every constructor and of Merge. The argument is true
            // only here, for a freshly defaulted object.
            this.AddOnInit(true);
        }
        
        /// <summary>
        /// Copies every property of ecmaster into both the property and its cache field, so the
        /// copy starts with no pending changes. With clearPrimaryKey true (the default), SeqNum
        /// stays 0 and saving the copy inserts a new row instead of touching the source's row. A
        /// null ecmaster yields a plain default object. The chained this() has already run
        /// AddOnInit(true) before the AddOnInit(false) below.
        /// </summary>
        public ECMaster(ECMaster ecmaster, bool clearPrimaryKey = true) : this()
        {
            if (ecmaster != null)
            {
                // With clearPrimaryKey false the copy keeps the source's key, so saving it updates
                // that same row.
                if (!clearPrimaryKey)  //leave as default
                {
                    this.SeqNum = this._seqNum = ecmaster.SeqNum;
                }
                // These lines read the source's current properties, not its cache fields. Any
                // unsaved edits on the source therefore become the copy's baseline, as if they had
                // been loaded from the table.
                this.ClientName = this._clientName = ecmaster.ClientName;
                this.Address1 = this._address1 = ecmaster.Address1;
                this.Address2 = this._address2 = ecmaster.Address2;
                this.City = this._city = ecmaster.City;
                this.State = this._state = ecmaster.State;
                this.Country = this._country = ecmaster.Country;
                this.CustNumber = this._custNumber = ecmaster.CustNumber;
                this.Phone1 = this._phone1 = ecmaster.Phone1;
                this.Phone2 = this._phone2 = ecmaster.Phone2;
                this.Email1 = this._email1 = ecmaster.Email1;
                this.Email2 = this._email2 = ecmaster.Email2;
                this.Contact1 = this._contact1 = ecmaster.Contact1;
                this.Contact2 = this._contact2 = ecmaster.Contact2;
                this.DUNS = this._dUNS = ecmaster.DUNS;
                this.Payment = this._payment = ecmaster.Payment;
                this.UserCount = this._userCount = ecmaster.UserCount;
                this.DirectDraft = this._directDraft = ecmaster.DirectDraft;
                this.ProductCatalog = this._productCatalog = ecmaster.ProductCatalog;
                this.Invoices = this._invoices = ecmaster.Invoices;
                this.PurchaseOrders = this._purchaseOrders = ecmaster.PurchaseOrders;
                this.AdvShipNotice = this._advShipNotice = ecmaster.AdvShipNotice;
                this.ZENLAVOVersion = this._zenlaVoVersion = ecmaster.ZENLAVOVersion;
                this.Gateway = this._gateway = ecmaster.Gateway;
                this.NHMS = this._nHMS = ecmaster.NHMS;
                this.SetupStatus = this._setupStatus = ecmaster.SetupStatus;
                this.ContractRcvdDate = this._contractRcvdDate = ecmaster.ContractRcvdDate;
                this.InstallDate = this._installDate = ecmaster.InstallDate;
                this.InActiveDate = this._inActiveDate = ecmaster.InActiveDate;
                this.WebServices = this._webServices = ecmaster.WebServices;
                this.Updated = this._updated = ecmaster.Updated;
                this.Zip = this._zip = ecmaster.Zip;
                this.LastWCDate = this._lastWCDate = ecmaster.LastWCDate;
                this.InsertedBy = this._insertedBy = ecmaster.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = ecmaster.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = ecmaster.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = ecmaster.LastChangedDateTime;
                this.HostedUser = this._hostedUser = ecmaster.HostedUser;
                this.PrimaryPhone = this._primaryPhone = ecmaster.PrimaryPhone;
                this.WindowsService = this._windowsService = ecmaster.WindowsService;
                // Reached only for a non-null source. With a null source, AddOnInit(true) from
                // this() is the only hook that ran.
                this.AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Get uses this constructor for each row it reads. this() sets the defaults and runs
        /// AddOnInit(true), then Init overwrites every value from the reader. The reader must
        /// already be positioned on a row produced by BASE_QUERY.
        /// </summary>
        internal ECMaster(SqlDataReader rs) : this()
        {
            this.Init(rs);
            // Init has filled both properties and cache before this hook runs.
            this.AddOnInit(false);
        }
        
        /// <summary>
        /// Reads the current row by ordinal, so it depends on BASE_QUERY's column order. For each
        /// column it sets both the property and the cache field, leaving no pending changes. The
        /// typed getters such as GetString and GetInt32 expect non-null values; only ordinals 34
        /// and 36 go through SqlHelper.GetNullableDate. Every string passes through
        /// Utilities.EvalStringIgnoreTab before it is stored.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is SeqNum because SeqNum is the first column in BASE_QUERY.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.ClientName = this._clientName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.Address1 = this._address1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.Address2 = this._address2 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.City = this._city = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.State = this._state = rs.GetInt32(5);
            this.Country = this._country = rs.GetInt32(6);
            this.CustNumber = this._custNumber = rs.GetInt32(7);
            this.Phone1 = this._phone1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.Phone2 = this._phone2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.Email1 = this._email1 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.Email2 = this._email2 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            this.Contact1 = this._contact1 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.Contact2 = this._contact2 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.DUNS = this._dUNS = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            // SqlDataReader.GetDouble does no conversion, so the Payment column's value must
            // already be a double.
            this.Payment = this._payment = rs.GetDouble(15);
            this.UserCount = this._userCount = rs.GetInt32(16);
            // The flag columns are fetched with GetByte, so the stored value must read as a byte.
            // ConvertType<bool> then produces the property value.
            this.DirectDraft = this._directDraft = Utilities.ConvertType<bool>(rs.GetByte(17), false);
            this.ProductCatalog = this._productCatalog = Utilities.ConvertType<bool>(rs.GetByte(18), false);
            this.Invoices = this._invoices = Utilities.ConvertType<bool>(rs.GetByte(19), false);
            this.PurchaseOrders = this._purchaseOrders = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            this.AdvShipNotice = this._advShipNotice = Utilities.ConvertType<bool>(rs.GetByte(21), false);
            this.ZENLAVOVersion = this._zenlaVoVersion = rs.GetInt32(22);
            this.Gateway = this._gateway = Utilities.ConvertType<bool>(rs.GetByte(23), false);
            this.NHMS = this._nHMS = Utilities.ConvertType<bool>(rs.GetByte(24), false);
            this.SetupStatus = this._setupStatus = rs.GetInt32(25);
            // Date columns come back as text and are parsed by Date.DateFromString. The result is
            // stored in both the property and its cache field.
            this.ContractRcvdDate = this._contractRcvdDate = Date.DateFromString(rs.GetString(26));
            this.InstallDate = this._installDate = Date.DateFromString(rs.GetString(27));
            this.InActiveDate = this._inActiveDate = Date.DateFromString(rs.GetString(28));
            this.WebServices = this._webServices = Utilities.ConvertType<bool>(rs.GetByte(29), false);
            // Updated is kept as the raw byte, not converted like the flag columns around it.
            this.Updated = this._updated = rs.GetByte(30);
            this.Zip = this._zip = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            this.LastWCDate = this._lastWCDate = Date.DateFromString(rs.GetString(32));
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            // The two audit timestamps are the only columns read through
            // SqlHelper.GetNullableDate, which matches their DateTime? fields.
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 34);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 36);
            this.HostedUser = this._hostedUser = rs.GetInt32(37);
            this.PrimaryPhone = this._primaryPhone = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            // Ordinal 39 is the last of the 40 columns in BASE_QUERY.
            this.WindowsService = this._windowsService = Utilities.ConvertType<bool>(rs.GetByte(39), false);
        }
        
        /// <summary>
        /// Copies ecmaster's property values onto this object's properties only, leaving SeqNum and
        /// all cache fields alone. The object still points at its own row, and the next Save
        /// updates exactly the columns whose merged value differs from the cached one. The merged
        /// audit values are not in the UPDATE SET list, but the merged LastChangedDateTime is the
        /// value the UPDATE's WHERE clause compares against the stored row.
        /// </summary>
        public void Merge(ECMaster ecmaster)
        {
            if (ecmaster != null)
            {
                // Only properties are assigned, so each differing value becomes a pending change
                // that Save detects against the untouched cache.
                this.ClientName = ecmaster.ClientName;
                this.Address1 = ecmaster.Address1;
                this.Address2 = ecmaster.Address2;
                this.City = ecmaster.City;
                this.State = ecmaster.State;
                this.Country = ecmaster.Country;
                this.CustNumber = ecmaster.CustNumber;
                this.Phone1 = ecmaster.Phone1;
                this.Phone2 = ecmaster.Phone2;
                this.Email1 = ecmaster.Email1;
                this.Email2 = ecmaster.Email2;
                this.Contact1 = ecmaster.Contact1;
                this.Contact2 = ecmaster.Contact2;
                this.DUNS = ecmaster.DUNS;
                this.Payment = ecmaster.Payment;
                this.UserCount = ecmaster.UserCount;
                this.DirectDraft = ecmaster.DirectDraft;
                this.ProductCatalog = ecmaster.ProductCatalog;
                this.Invoices = ecmaster.Invoices;
                this.PurchaseOrders = ecmaster.PurchaseOrders;
                this.AdvShipNotice = ecmaster.AdvShipNotice;
                this.ZENLAVOVersion = ecmaster.ZENLAVOVersion;
                this.Gateway = ecmaster.Gateway;
                this.NHMS = ecmaster.NHMS;
                this.SetupStatus = ecmaster.SetupStatus;
                this.ContractRcvdDate = ecmaster.ContractRcvdDate;
                this.InstallDate = ecmaster.InstallDate;
                this.InActiveDate = ecmaster.InActiveDate;
                this.WebServices = ecmaster.WebServices;
                this.Updated = ecmaster.Updated;
                this.Zip = ecmaster.Zip;
                this.LastWCDate = ecmaster.LastWCDate;
                this.InsertedBy = ecmaster.InsertedBy;
                this.InsertedDateTime = ecmaster.InsertedDateTime;
                this.LastChangedBy = ecmaster.LastChangedBy;
                this.LastChangedDateTime = ecmaster.LastChangedDateTime;
                this.HostedUser = ecmaster.HostedUser;
                this.PrimaryPhone = ecmaster.PrimaryPhone;
                this.WindowsService = ecmaster.WindowsService;
            }
            // This runs whether or not ecmaster was null.
            this.AddOnInit(false);
        }
        
        #region Property Accessors
        
        /// <summary>
        /// Zero means the object has no row yet: ExistsInDatabase tests SeqNum != 0, and Save
        /// inserts in that case. The setter is internal, so code outside the assembly cannot point
        /// the object at another row.
        /// </summary>
        public int SeqNum { get; internal set; }
        
        /// <summary>
        /// These are plain auto-properties. Change tracking lives only in the cached fields and is
        /// checked when Save runs, so setting a property back to its loaded value leaves nothing to
        /// write for that column.
        /// </summary>
        public string ClientName { get; set; }
        
        public string Address1 { get; set; }
        
        public string Address2 { get; set; }
        
        public string City { get; set; }
        
        public int State { get; set; }
        
        public int Country { get; set; }
        
        public int CustNumber { get; set; }
        
        public string Phone1 { get; set; }
        
        public string Phone2 { get; set; }
        
        public string Email1 { get; set; }
        
        public string Email2 { get; set; }
        
        public string Contact1 { get; set; }
        
        public string Contact2 { get; set; }
        
        public string DUNS { get; set; }
        
        public double Payment { get; set; }
        
        public int UserCount { get; set; }
        
        public bool DirectDraft { get; set; }
        
        public bool ProductCatalog { get; set; }
        
        public bool Invoices { get; set; }
        
        public bool PurchaseOrders { get; set; }
        
        public bool AdvShipNotice { get; set; }
        
        public int ZENLAVOVersion { get; set; }
        
        public bool Gateway { get; set; }
        
        public bool NHMS { get; set; }
        
        public int SetupStatus { get; set; }
        
        /// <summary>
        /// Date properties can hold null, as the default constructor shows.
        /// </summary>
        public Date ContractRcvdDate { get; set; }
        
        public Date InstallDate { get; set; }
        
        public Date InActiveDate { get; set; }
        
        public bool WebServices { get; set; }
        
        public byte Updated { get; set; }
        
        public string Zip { get; set; }
        
        public Date LastWCDate { get; set; }
        
        /// <summary>
        /// The audit setters are internal. Init fills these values from the row, and Save never
        /// writes them to the table.
        /// </summary>
        public string InsertedBy { get; internal set; }
        
        public DateTime? InsertedDateTime { get; internal set; }
        
        public string LastChangedBy { get; internal set; }
        
        public DateTime? LastChangedDateTime { get; internal set; }
        
        public int HostedUser { get; set; }
        
        public string PrimaryPhone { get; set; }
        
        public bool WindowsService { get; set; }
        
        #endregion Property Accessors
        
        #region Operations
        
        /// <returns>true if this object has had its Save() method called, false otherwise</returns>
        public override bool ExistsInDatabase { get { return this.SeqNum != 0; } }
        
        /// <returns>true if the object is new (never been saved to the database), false otherwise</returns>
        public override bool IsInsert { get { return !this.ExistsInDatabase; } }
        
        /// <returns>A default string representation of the object's name</returns>
        public override string DefaultFriendlyName { get { return "ECMaster"; } }

        /// <returns>A default string representation of the object's identity</returns>
        public override string DefaultFriendlyIdentity { get { return this.SeqNum.ToString(); } }
        
        /// <summary>Saves this record to the database, including running any validation rules</summary>
        /// <param name="skipValidation">Validation is NOT performed if this parameter is true</param>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // list stays null until one of the branches creates it, which tells the catch block
            // whether it must build a list itself.
            OperationResponseList list = null;
            IDataValidator validator = null;
            try
            {
                // The using disposes the command from DbLogon.SqlCommand on every path, including
                // a stop after failed validation.
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    // A non-zero SeqNum takes the UPDATE path; SeqNum 0 takes the INSERT path.
                    if (this.ExistsInDatabase)
                    {
                        // The list records the operation kind, the skipValidation flag and this
                        // object; later steps add their outcomes to it.
                        list = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave gets the same list before validation, so anything it records is
                        // already there when IsError is checked.
                        this.PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            // Validation judges the current property values, not the cached ones.
                            list.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // When the list holds an error, no SQL is sent and PostSave does not run.
                        if (!list.IsError)
                        {
                            // firstTime decides whether the next SET item needs a leading comma;
                            // saveRecord records whether any column changed at all.
                            bool firstTime = true;
                            bool saveRecord = false;
                            sqlCmd.CommandText = "UPDATE [dbo].[ECMaster] SET ";
                            // Each block below compares a property with its cache field. When they
                            // differ, it appends "[Column]=@Column" and adds the parameter. For
                            // example, if only City and Zip changed, the text becomes "UPDATE
                            // [dbo].[ECMaster] SET [City]=@City,[Zip]=@Zip" before the WHERE
                            // clause is added. String comparison here is by value.
                            if (this.ClientName != this._clientName)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[ClientName]=@ClientName";
                                // Strings pass through EvalSqlString and go into a VarChar
                                // parameter with the column's _SIZE length. The INSERT below uses
                                // the same call and size, so both paths write a string the same
                                // way.
                                SqlHelper.AddWithValue(sqlCmd, "@ClientName", SqlDbType.VarChar, CLIENTNAME_SIZE, EvalSqlString(false, true, this.ClientName));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Address1 != this._address1)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Address1]=@Address1";
                                SqlHelper.AddWithValue(sqlCmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, this.Address1));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Address2 != this._address2)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Address2]=@Address2";
                                SqlHelper.AddWithValue(sqlCmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, this.Address2));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.City != this._city)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[City]=@City";
                                SqlHelper.AddWithValue(sqlCmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, this.City));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.State != this._state)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[State]=@State";
                                // Non-string values use the sizeless AddWithValue overload and
                                // receive the property value directly.
                                SqlHelper.AddWithValue(sqlCmd, "@State", this.State);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Country != this._country)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Country]=@Country";
                                SqlHelper.AddWithValue(sqlCmd, "@Country", this.Country);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.CustNumber != this._custNumber)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[CustNumber]=@CustNumber";
                                SqlHelper.AddWithValue(sqlCmd, "@CustNumber", this.CustNumber);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Phone1 != this._phone1)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Phone1]=@Phone1";
                                SqlHelper.AddWithValue(sqlCmd, "@Phone1", SqlDbType.VarChar, PHONE1_SIZE, EvalSqlString(false, true, this.Phone1));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Phone2 != this._phone2)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Phone2]=@Phone2";
                                SqlHelper.AddWithValue(sqlCmd, "@Phone2", SqlDbType.VarChar, PHONE2_SIZE, EvalSqlString(false, true, this.Phone2));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Email1 != this._email1)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Email1]=@Email1";
                                SqlHelper.AddWithValue(sqlCmd, "@Email1", SqlDbType.VarChar, EMAIL1_SIZE, EvalSqlString(false, true, this.Email1));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Email2 != this._email2)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Email2]=@Email2";
                                SqlHelper.AddWithValue(sqlCmd, "@Email2", SqlDbType.VarChar, EMAIL2_SIZE, EvalSqlString(false, true, this.Email2));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Contact1 != this._contact1)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Contact1]=@Contact1";
                                SqlHelper.AddWithValue(sqlCmd, "@Contact1", SqlDbType.VarChar, CONTACT1_SIZE, EvalSqlString(false, true, this.Contact1));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Contact2 != this._contact2)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Contact2]=@Contact2";
                                SqlHelper.AddWithValue(sqlCmd, "@Contact2", SqlDbType.VarChar, CONTACT2_SIZE, EvalSqlString(false, true, this.Contact2));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.DUNS != this._dUNS)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[DUNS]=@DUNS";
                                SqlHelper.AddWithValue(sqlCmd, "@DUNS", SqlDbType.VarChar, DUNS_SIZE, EvalSqlString(false, true, this.DUNS));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Payment != this._payment)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Payment]=@Payment";
                                SqlHelper.AddWithValue(sqlCmd, "@Payment", this.Payment);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.UserCount != this._userCount)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[UserCount]=@UserCount";
                                SqlHelper.AddWithValue(sqlCmd, "@UserCount", this.UserCount);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.DirectDraft != this._directDraft)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[DirectDraft]=@DirectDraft";
                                // The bool itself is the parameter value, although Init reads the
                                // same column back as a byte.
                                SqlHelper.AddWithValue(sqlCmd, "@DirectDraft", this.DirectDraft);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.ProductCatalog != this._productCatalog)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[ProductCatalog]=@ProductCatalog";
                                SqlHelper.AddWithValue(sqlCmd, "@ProductCatalog", this.ProductCatalog);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Invoices != this._invoices)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Invoices]=@Invoices";
                                SqlHelper.AddWithValue(sqlCmd, "@Invoices", this.Invoices);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.PurchaseOrders != this._purchaseOrders)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[PurchaseOrders]=@PurchaseOrders";
                                SqlHelper.AddWithValue(sqlCmd, "@PurchaseOrders", this.PurchaseOrders);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.AdvShipNotice != this._advShipNotice)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[AdvShipNotice]=@AdvShipNotice";
                                SqlHelper.AddWithValue(sqlCmd, "@AdvShipNotice", this.AdvShipNotice);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.ZENLAVOVersion != this._zenlaVoVersion)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[ZENLAVOVersion]=@ZENLAVOVersion";
                                SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOVersion", this.ZENLAVOVersion);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Gateway != this._gateway)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Gateway]=@Gateway";
                                SqlHelper.AddWithValue(sqlCmd, "@Gateway", this.Gateway);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.NHMS != this._nHMS)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[NHMS]=@NHMS";
                                SqlHelper.AddWithValue(sqlCmd, "@NHMS", this.NHMS);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.SetupStatus != this._setupStatus)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[SetupStatus]=@SetupStatus";
                                SqlHelper.AddWithValue(sqlCmd, "@SetupStatus", this.SetupStatus);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.ContractRcvdDate != this._contractRcvdDate)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[ContractRcvdDate]=@ContractRcvdDate";
                                SqlHelper.AddWithValue(sqlCmd, "@ContractRcvdDate", this.ContractRcvdDate);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.InstallDate != this._installDate)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[InstallDate]=@InstallDate";
                                SqlHelper.AddWithValue(sqlCmd, "@InstallDate", this.InstallDate);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.InActiveDate != this._inActiveDate)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[InActiveDate]=@InActiveDate";
                                SqlHelper.AddWithValue(sqlCmd, "@InActiveDate", this.InActiveDate);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.WebServices != this._webServices)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[WebServices]=@WebServices";
                                SqlHelper.AddWithValue(sqlCmd, "@WebServices", this.WebServices);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Updated != this._updated)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Updated]=@Updated";
                                SqlHelper.AddWithValue(sqlCmd, "@Updated", this.Updated);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.Zip != this._zip)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[Zip]=@Zip";
                                SqlHelper.AddWithValue(sqlCmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, this.Zip));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.LastWCDate != this._lastWCDate)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[LastWCDate]=@LastWCDate";
                                SqlHelper.AddWithValue(sqlCmd, "@LastWCDate", this.LastWCDate);
                                saveRecord = true;
                                firstTime = false;
                            }
                            // The four audit columns are never compared here, so changing them on
                            // the object never produces an UPDATE.
                            if (this.HostedUser != this._hostedUser)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[HostedUser]=@HostedUser";
                                SqlHelper.AddWithValue(sqlCmd, "@HostedUser", this.HostedUser);
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.PrimaryPhone != this._primaryPhone)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[PrimaryPhone]=@PrimaryPhone";
                                SqlHelper.AddWithValue(sqlCmd, "@PrimaryPhone", SqlDbType.VarChar, PRIMARYPHONE_SIZE, EvalSqlString(false, true, this.PrimaryPhone));
                                saveRecord = true;
                                firstTime = false;
                            }
                            if (this.WindowsService != this._windowsService)
                            {
                                sqlCmd.CommandText += (firstTime ? "" : ",") + "[WindowsService]=@WindowsService";
                                SqlHelper.AddWithValue(sqlCmd, "@WindowsService", this.WindowsService);
                                saveRecord = true;
                                firstTime = false;
                            }
                           
                            // The WHERE clause is appended even when nothing changed. In that case
                            // the text is never run, because saveRecord stays false.
                            sqlCmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // @SeqNum is added on every UPDATE, after the parameters for the
                            // changed columns.
                            SqlHelper.AddWithValue(sqlCmd, "@SeqNum", this.SeqNum);

                            // The row is matched on LastChangedDateTime as well as SeqNum. The
                            // UPDATE therefore only touches the row while its stored
                            // LastChangedDateTime still equals the value this object holds. In SQL
                            // "= NULL" never matches, hence the IS NULL form when the object holds
                            // null.
                            if (this.LastChangedDateTime == null)
                                sqlCmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                sqlCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // .Value is reached only when LastChangedDateTime is non-null,
                                // because the null case took the branch above.
                                SqlHelper.AddWithValue(sqlCmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // With no changed column no statement runs and Refresh is skipped, but
                            // PostSave below still runs.
                            if (saveRecord)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCmd);
                                list.AddResult("Save", response);
                                // On success, Refresh reloads every column and resets the cache
                                // fields to what is stored, including the audit columns as they
                                // now stand. A failed update leaves properties and cache as they
                                // were, so the same changes stay pending.
                                if (!response.IsError)
                                    this.Refresh();
                            }
                            // PostSave runs once validation has passed, whether or not an update
                            // was sent or succeeded, and gets the list holding the outcome.
                            this.PostSave(list, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path follows the same order as the update: PreSave, optional
                        // validation, then the statement only if the list holds no error.
                        list = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!list.IsError)
                        {
                            // Every column except SeqNum and the four audit columns is written,
                            // whatever its value. The parameter names match the VALUES list one
                            // for one.
                            sqlCmd.CommandText = 
                                "INSERT INTO [dbo].[ECMaster] ([ClientName],[Address1],[Address2],[City],[State],[Country],[CustNumber],[Phone1],[Phone2],[Email1],[Email2],[Contact1],[Contact2],[DUNS],[Payment],[UserCount],[DirectDraft],[ProductCatalog],[Invoices],[PurchaseOrders],[AdvShipNotice],[ZENLAVOVersion],[Gateway],[NHMS],[SetupStatus],[ContractRcvdDate],[InstallDate],[InActiveDate],[WebServices],[Updated],[Zip],[LastWCDate],[HostedUser],[PrimaryPhone],[WindowsService]) VALUES (@ClientName,@Address1,@Address2,@City,@State,@Country,@CustNumber,@Phone1,@Phone2,@Email1,@Email2,@Contact1,@Contact2,@DUNS,@Payment,@UserCount,@DirectDraft,@ProductCatalog,@Invoices,@PurchaseOrders,@AdvShipNotice,@ZENLAVOVersion,@Gateway,@NHMS,@SetupStatus,@ContractRcvdDate,@InstallDate,@InActiveDate,@WebServices,@Updated,@Zip,@LastWCDate,@HostedUser,@PrimaryPhone,@WindowsService)";
                            SqlHelper.AddWithValue(sqlCmd, "@ClientName", SqlDbType.VarChar, CLIENTNAME_SIZE, EvalSqlString(false, true, this.ClientName));
                            SqlHelper.AddWithValue(sqlCmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, this.Address1));
                            SqlHelper.AddWithValue(sqlCmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, this.Address2));
                            SqlHelper.AddWithValue(sqlCmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, this.City));
                            // State, Country and CustNumber use the sizeless overload here as in
                            // the UPDATE; only string columns carry a length.
                            SqlHelper.AddWithValue(sqlCmd, "@State", this.State);
                            SqlHelper.AddWithValue(sqlCmd, "@Country", this.Country);
                            SqlHelper.AddWithValue(sqlCmd, "@CustNumber", this.CustNumber);
                            SqlHelper.AddWithValue(sqlCmd, "@Phone1", SqlDbType.VarChar, PHONE1_SIZE, EvalSqlString(false, true, this.Phone1));
                            SqlHelper.AddWithValue(sqlCmd, "@Phone2", SqlDbType.VarChar, PHONE2_SIZE, EvalSqlString(false, true, this.Phone2));
                            SqlHelper.AddWithValue(sqlCmd, "@Email1", SqlDbType.VarChar, EMAIL1_SIZE, EvalSqlString(false, true, this.Email1));
                            SqlHelper.AddWithValue(sqlCmd, "@Email2", SqlDbType.VarChar, EMAIL2_SIZE, EvalSqlString(false, true, this.Email2));
                            SqlHelper.AddWithValue(sqlCmd, "@Contact1", SqlDbType.VarChar, CONTACT1_SIZE, EvalSqlString(false, true, this.Contact1));
                            SqlHelper.AddWithValue(sqlCmd, "@Contact2", SqlDbType.VarChar, CONTACT2_SIZE, EvalSqlString(false, true, this.Contact2));
                            SqlHelper.AddWithValue(sqlCmd, "@DUNS", SqlDbType.VarChar, DUNS_SIZE, EvalSqlString(false, true, this.DUNS));
                            SqlHelper.AddWithValue(sqlCmd, "@Payment", this.Payment);
                            SqlHelper.AddWithValue(sqlCmd, "@UserCount", this.UserCount);
                            SqlHelper.AddWithValue(sqlCmd, "@DirectDraft", this.DirectDraft);
                            SqlHelper.AddWithValue(sqlCmd, "@ProductCatalog", this.ProductCatalog);
                            SqlHelper.AddWithValue(sqlCmd, "@Invoices", this.Invoices);
                            SqlHelper.AddWithValue(sqlCmd, "@PurchaseOrders", this.PurchaseOrders);
                            SqlHelper.AddWithValue(sqlCmd, "@AdvShipNotice", this.AdvShipNotice);
                            SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOVersion", this.ZENLAVOVersion);
                            SqlHelper.AddWithValue(sqlCmd, "@Gateway", this.Gateway);
                            SqlHelper.AddWithValue(sqlCmd, "@NHMS", this.NHMS);
                            SqlHelper.AddWithValue(sqlCmd, "@SetupStatus", this.SetupStatus);
                            SqlHelper.AddWithValue(sqlCmd, "@ContractRcvdDate", this.ContractRcvdDate);
                            SqlHelper.AddWithValue(sqlCmd, "@InstallDate", this.InstallDate);
                            SqlHelper.AddWithValue(sqlCmd, "@InActiveDate", this.InActiveDate);
                            SqlHelper.AddWithValue(sqlCmd, "@WebServices", this.WebServices);
                            SqlHelper.AddWithValue(sqlCmd, "@Updated", this.Updated);
                            SqlHelper.AddWithValue(sqlCmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, this.Zip));
                            SqlHelper.AddWithValue(sqlCmd, "@LastWCDate", this.LastWCDate);
                            SqlHelper.AddWithValue(sqlCmd, "@HostedUser", this.HostedUser);
                            SqlHelper.AddWithValue(sqlCmd, "@PrimaryPhone", SqlDbType.VarChar, PRIMARYPHONE_SIZE, EvalSqlString(false, true, this.PrimaryPhone));
                            SqlHelper.AddWithValue(sqlCmd, "@WindowsService", this.WindowsService);
                            
                            // The helper reports the identity value of the new row in
                            // response.Identity.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCmd);
                            list.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // Storing the identity in SeqNum makes ExistsInDatabase true and
                                // gives Refresh the key it needs. Refresh then fills the cache
                                // fields from the stored row. On failure SeqNum stays 0, so a
                                // retry inserts again.
                                this.SeqNum = response.Identity;
                                this.Refresh();
                            }
                            // PostSave runs after the insert attempt whether it succeeded or
                            // failed.
                            this.PostSave(list, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one raised while creating the command, is logged and
                // recorded in the list under "Save" rather than thrown to the caller.
                LOG.Error(e);
                if (list == null)
                    list = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                list.AddResult("Save", e);
            }
            // Callers learn the outcome only by inspecting this list.
            return list;
        }
        
        /// <summary>Refreshes the properties of this object to match their counterparts in the database</summary>
        /// <returns>Returns a flag indicating whether or not this object existed or not</returns>
        public override bool Refresh()
        {
            // Only a positive SeqNum is looked up; zero or a negative value returns false without
            // any query.
            bool exists = false;
            if (this.SeqNum > 0)
            {
                try
                {
                    using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                    {
                        // This uses the same BASE_QUERY as Get, so Init reads the same ordinals.
                        sqlCmd.CommandText = ECMaster.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sqlCmd, "@SeqNum", this.SeqNum);
                        using (SqlDataReader rs = sqlCmd.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                // Init overwrites both properties and cache fields, discarding any
                                // unsaved edits.
                                this.Init(rs);
                                // If no row matches, the object keeps its current values, SeqNum
                                // included, and false is returned.
                                exists = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A database error is logged and reported as false, the same result as a
                    // missing row, so the return value cannot tell the two apart.
                    LOG.Error(e);
                    exists = false;
                }
            }
            // Returns true only when a row with this SeqNum was found and read.
            return exists;
        }
        
        /// <summary>
        /// Loads one row by key, or returns null. Null means either that no row has this SeqNum or
        /// that the query failed, since failures are only logged. A returned object has no pending
        /// changes.
        /// </summary>
        public static ECMaster Get(int SeqNum)
        {
            ECMaster returnObj = null;
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = ECMaster.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = sqlCmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The internal reader constructor fills property and cache and runs
                            // both AddOnInit calls.
                            returnObj = new ECMaster(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                returnObj = null;
            }
            return returnObj;
        }
        
        public static List<ECMaster> Get(List<int> SeqNum)
        {
            List<ECMaster> returnObjList = new List<ECMaster>();
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = ECMaster.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(sqlCmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = sqlCmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnObjList.Add(new ECMaster(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On any error a fresh empty list replaces rows already read, so a failure looks
                // the same as finding no matches.
                returnObjList = new List<ECMaster>();
            }
            return returnObjList;
        }
        
        /// <summary>
        /// Discards unsaved edits by copying each cache field back onto its property, SeqNum
        /// included. After Merge this undoes the merge. A following Save on a stored row then finds
        /// no changed column and runs no statement.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = this._seqNum;
            this.ClientName = this._clientName;
            this.Address1 = this._address1;
            this.Address2 = this._address2;
            this.City = this._city;
            this.State = this._state;
            this.Country = this._country;
            this.CustNumber = this._custNumber;
            this.Phone1 = this._phone1;
            this.Phone2 = this._phone2;
            this.Email1 = this._email1;
            this.Email2 = this._email2;
            this.Contact1 = this._contact1;
            this.Contact2 = this._contact2;
            this.DUNS = this._dUNS;
            this.Payment = this._payment;
            this.UserCount = this._userCount;
            this.DirectDraft = this._directDraft;
            this.ProductCatalog = this._productCatalog;
            this.Invoices = this._invoices;
            this.PurchaseOrders = this._purchaseOrders;
            this.AdvShipNotice = this._advShipNotice;
            this.ZENLAVOVersion = this._zenlaVoVersion;
            this.Gateway = this._gateway;
            this.NHMS = this._nHMS;
            this.SetupStatus = this._setupStatus;
            this.ContractRcvdDate = this._contractRcvdDate;
            this.InstallDate = this._installDate;
            this.InActiveDate = this._inActiveDate;
            this.WebServices = this._webServices;
            this.Updated = this._updated;
            this.Zip = this._zip;
            this.LastWCDate = this._lastWCDate;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
            this.HostedUser = this._hostedUser;
            this.PrimaryPhone = this._primaryPhone;
            this.WindowsService = this._windowsService;
        }
        
        /// <summary>Deletes the record associated with this model object</summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The list is built first, so a zero SeqNum returns it with no validation result and
            // no outcome added.
            OperationResponseList list = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            // SeqNum 0 means there is no row to delete; any other value, negatives included, goes
            // to the database.
            if (this.SeqNum != 0)
            {
                try
                {
                    using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                    {
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Delete);
                        }
                        // A validation error stops both the DELETE and PostDelete.
                        if (!list.IsError)
                        {
                            // The DELETE matches on SeqNum alone; unlike Save's UPDATE, it does
                            // not check LastChangedDateTime.
                            sqlCmd.CommandText = "DELETE FROM [dbo].[ECMaster] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(sqlCmd, "@SeqNum", this.SeqNum);
                            SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCmd);
                            list.AddResult("Delete", response);
                            // PostDelete runs after the statement whether it succeeded or failed.
                            // It runs before the reset below, so it still sees the old SeqNum.
                            this.PostDelete(list);
                            if (!response.IsError)
                            {
                                // On success only the key and audit fields are cleared, in both
                                // property and cache. All other properties keep their values, so
                                // the object now counts as new and a later Save would insert a
                                // fresh row from them.
                                this.SeqNum = this._seqNum = 0;
                                this.InsertedBy = this._insertedBy = "";
                                this.InsertedDateTime = this._insertedDateTime = null;
                                this.LastChangedBy = this._lastChangedBy = "";
                                this.LastChangedDateTime = this._lastChangedDateTime = null;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and recorded under "Delete", and SeqNum is left
                    // unchanged.
                    LOG.Error(e);
                    list.AddResult("Delete", e);
                }
            }
            return list;
        }
        
        /// <summary>
        /// Returns the same fixed text for every instance; DefaultFriendlyIdentity is what gives
        /// the SeqNum as text.
        /// </summary>
        public override string ToString()
        {
            return "ECMaster";
        }
        
        /// <summary>
        /// Equality is the key alone. Two objects with the same SeqNum are equal whatever their
        /// other values, and any two unsaved objects (both SeqNum 0) are equal too. The is test
        /// also accepts subclasses of ECMaster.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ECMaster && ((ECMaster)obj).SeqNum == this.SeqNum;
        }
        
        /// <summary>
        /// Hashes SeqNum only, matching Equals. The hash changes when Save assigns a new SeqNum or
        /// Delete resets it to 0. An instance kept in a hashed collection across those calls is
        /// then no longer found under its old entry.
        /// </summary>
        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so the hash equals SeqNum; for example,
            // SeqNum 42 hashes to 42.
            return this.SeqNum.GetHashCode();
        }
        
        #endregion Operations
    }
}
