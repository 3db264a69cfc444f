using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Settings;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// The user parameters as currently fetched by the application
    /// </summary>
    [JsonObject]
    public class LegacyUserParameters
    {
        /// <summary>
        /// Every delegated property below reads this object when it is called, not when the
        /// instance is built, so JSON output reflects the configuration at serialization time.
        /// </summary>
        private SystemConfiguration _systemConfiguration;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="username">The user whose parameters need to be granted</param>
        public LegacyUserParameters(string username)
        {
            // This must run first. DefaultStore and the StoreUse and PriceArray values used later
            // in the constructor are all read from this configuration.
            _systemConfiguration = new SystemConfiguration(username);

            // Company details are copied once here. Unlike most properties, CompanyFullName and
            // the four CompanyInfoLine values do not follow later changes to the company record.
            CompanyInfo compInfo = new CompanyInfo(0, _systemConfiguration);
            CompanyFullName = compInfo.Name;
            CompanyInfoLine1 = compInfo.Address1;
            CompanyInfoLine2 = compInfo.Address2;
            CompanyInfoLine3 = compInfo.CityStateZip;
            CompanyInfoLine4 = compInfo.PhoneFax;

            // This reads rights for the username passed to this constructor.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // NOLOCK lets this read proceed without waiting on writers, so it can see
                // uncommitted rights.
                cmd.CommandText = "SELECT [CMRights] FROM [dbo].[UserList] WITH(NOLOCK) WHERE [user]=@User";
                SqlHelper.AddWithValue(cmd, "@User", username);
                CmmAndCommunicationCenterAdminRight = SqlHelper.ExecuteScalar<bool>(cmd);
            }

            // The dictionary must exist before the reader loop and the DefaultStore fallback below
            // add to it.
            Stores = new Dictionary<int, LegacyStoreInfo>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Only active stores are read. The LEFT JOINs keep stores that have no PriceLabels
                // or StoreShp row, and COALESCE turns their labels and emails into empty strings
                // rather than DBNull.
                cmd.CommandText = @"SELECT
S.[Store],
S.[StoreName],
[dbo].[GetStore](S.[Store],0) AS [StoreDisplay],
S.[Address1],
S.[Address2],
S.[City],
S.[State],
S.[Zip],
S.[County],
S.[Telephone],
S.[Fax],
S.[TaxMethod],
COALESCE(P.[PriceLabel1], ''),
COALESCE(P.[PriceLabel2], ''),
COALESCE(P.[PriceLabel3], ''),
COALESCE(P.[PriceLabel4], ''),
COALESCE(P.[PriceLabel5], ''),
COALESCE(P.[PriceLabel6], ''),
COALESCE(P.[PriceLabel7], ''),
COALESCE(P.[PriceLabel8], ''),
COALESCE(P.[PriceLabel9], ''),
COALESCE(P.[PriceLabel10], ''),
COALESCE(P.[PriceLabel11], ''),
COALESCE(P.[PriceLabel12], ''),
COALESCE(SH.[StoreEmail], ''),
COALESCE(SH.[StoreEmail2], ''),
S.[InvoicePrefix],
S.[QuotePrefix]
FROM
[dbo].[Store] S WITH(NOLOCK)
LEFT OUTER JOIN [dbo].[PriceLabels] P WITH(NOLOCK) ON S.[Store]=P.[Store]
LEFT OUTER JOIN [dbo].[StoreShp] SH WITH(NOLOCK) ON S.[Store]= SH.[Store_Code]
WHERE S.[InActive]=0";

                // The column order in the SELECT above must match the order LegacyStoreInfo reads
                // from the row.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        LegacyStoreInfo storeInfo = new LegacyStoreInfo(rdr);
                        // One store can yield several rows when PriceLabels or StoreShp hold more
                        // than one row for it. The first row read wins, and since the query has no
                        // ORDER BY, which row that is is not fixed.
                        if (!Stores.ContainsKey(storeInfo.Store))
                        {
                            Stores.Add(storeInfo.Store, storeInfo);
                        }
                    }
                }
            }

            // The default store is added even when it is inactive or absent from the Store table.
            // DefaultStoreInfo indexes Stores[DefaultStore], and that lookup depends on this
            // entry. It must run before the StoreUse and visibility loops so the placeholder also
            // receives their settings.
            if (!Stores.ContainsKey(DefaultStore))
            {
                Stores.Add(DefaultStore, new LegacyStoreInfo(DefaultStore));
            }

            // StoreUse entries for stores not in the dictionary are ignored. Every listed store
            // gets the same DefaultPriceLevel, not a per-store value.
            foreach (StoreUse store in _systemConfiguration.OrderEntry.StoreUse)
            {
                if (Stores.ContainsKey(store.Store))
                {
                    Stores[store.Store].DefaultPrice = _systemConfiguration.OrderEntry.DefaultPriceLevel;
                    Stores[store.Store].UsedByOrderEntry = store.OrderStore;
                    Stores[store.Store].UsedByInventory = store.InventoryStore;
                }
            }

            // Character i of this string controls price level i + 1. Index 0 drives level 1 and
            // index 11 drives level 12. A null string yields '0' for every level.
            string priceArray = _systemConfiguration.OrderEntry.PriceArray;

            // Only properties of the stored LegacyStoreInfo objects change here. The dictionary
            // itself is not modified, so enumerating it while assigning through the indexer does
            // not invalidate the enumerator. The same visibility string applies to every store,
            // including the default-store placeholder.
            foreach (var storeInfo in Stores)
            {
                // PriceLevels is indexed from 1 to 12. Each line converts one character of
                // priceArray, with false passed as the fallback for the conversion.
                Stores[storeInfo.Key].PriceLevels[1].Visible = Utilities.ConvertType<bool>(priceArray?[0] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[2].Visible = Utilities.ConvertType<bool>(priceArray?[1] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[3].Visible = Utilities.ConvertType<bool>(priceArray?[2] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[4].Visible = Utilities.ConvertType<bool>(priceArray?[3] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[5].Visible = Utilities.ConvertType<bool>(priceArray?[4] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[6].Visible = Utilities.ConvertType<bool>(priceArray?[5] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[7].Visible = Utilities.ConvertType<bool>(priceArray?[6] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[8].Visible = Utilities.ConvertType<bool>(priceArray?[7] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[9].Visible = Utilities.ConvertType<bool>(priceArray?[8] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[10].Visible = Utilities.ConvertType<bool>(priceArray?[9] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[11].Visible = Utilities.ConvertType<bool>(priceArray?[10] ?? '0', false);
                Stores[storeInfo.Key].PriceLevels[12].Visible = Utilities.ConvertType<bool>(priceArray?[11] ?? '0', false);
            }
        }

        /// <summary>
        /// Parameters not found in the database are defaulted in the application.
        /// It is important to notify the application that parameters were missing.
        /// </summary>
        [JsonProperty]
        public bool IsDefaultParameters => false;

        /// <summary>
        /// The order entry version
        /// </summary>
        [JsonProperty]
        public Version ZenlavoVersion => SystemConfiguration.OrderEntryVersion;

        /// <summary>
        /// The SQL Server name
        /// </summary>
        [JsonProperty]
        public string SqlServer => DbLogon.Server;

        /// <summary>
        /// The name of the SQL Server database.
        /// </summary>
        [JsonProperty]
        public string SqlDatabase => DbLogon.Database;

        /// <summary>
        /// Username of the current user
        /// </summary>
        [JsonProperty]
        public string Username => _systemConfiguration.Username;

        /// <summary>
        /// The user's preferred units for roll goods (SQ/LN)
        /// </summary>        
        [JsonProperty]
        public string RollUnits => RollGoodUnits.ToZenlavoString();
        
        /// <summary>
        /// The user's preferred roll goods units
        /// </summary>
        [JsonIgnore]
        public RollGoodUnits RollGoodUnits => _systemConfiguration.CommonSettings.RollGoodUnits;

        /// <summary>
        /// Determines how squarefoot calculations are made on orders and work orders
        /// </summary>
        [JsonIgnore]
        public bool SquareFootCalculations => _systemConfiguration.CommonSettings.SquareFootCalculations;

        /// <summary>
        /// Number of decimal points to round to when rounding roll goods quantities
        /// </summary>
        [JsonIgnore]
        public int RollGoodsRoundFactor => _systemConfiguration.CommonSettings.RollGoodRoundFactor;

        /// <summary>
        /// Round cost
        /// </summary>
        [JsonIgnore]
        public int RoundCost => 4;

        /// <summary>
        /// This value comes from ProdCode, not from the user's configuration, so it is the same for
        /// every user.
        /// </summary>
        [JsonProperty]
        public int StartServiceProductCodes => ProdCode.StartServiceProductCodes;

        /// <summary>
        /// Is the user licensed to use CMM
        /// </summary>
        [JsonProperty]
        public bool CMMlicensed => _systemConfiguration.LicenseSettings.CMM.Active;

        /// <summary>
        /// The company's full display name
        /// </summary>
        [JsonProperty]
        public string CompanyFullName
        {
            // This is set only in the constructor, from CompanyInfo.Name.
            get;
            private set;
        }

        /// <summary>
        /// The name on the account
        /// </summary>
        [JsonProperty]
        public string ZenlavoName => _systemConfiguration.ZenlavoUser.ZENLAVOName;

        /// <summary>
        /// Option to use store-specific pricing.
        /// </summary>
        [JsonProperty]
        public bool StoreSpecificProducts => _systemConfiguration.ProductSettings.StoreSpecificPricing;

        /// <summary>
        /// The country name
        /// </summary>
        [JsonProperty]
        public string Country => _systemConfiguration.CommonSettings.CountryCode.CountryName();

        /// <summary>
        /// Shows referral option
        /// </summary>
        [JsonProperty]
        public bool UseReferrals => _systemConfiguration.CommonSettings.UseReferrals;

        /// <summary>
        /// The label for the Buying group designated Main Branch
        /// </summary>
        [JsonProperty]
        public string MainLabel => MemberType.Main.GetBuyingGroupPrompt();

        /// <summary>
        /// The label for the Buying group designated as a Client or Branch
        /// </summary>
        [JsonProperty]
        public string ClientLabel => MemberType.Branch.GetBuyingGroupPrompt();

        /// <summary>
        /// The label for the Buying group designated as an Independant member
        /// </summary>
        [JsonProperty]
        public string StandAloneLabel => MemberType.Standalone.GetBuyingGroupPrompt();

        /// <summary>
        /// The users preference to use english dates format
        /// </summary>
        [JsonProperty]
        public bool UseEnglishDates => _systemConfiguration.CommonSettings.UseEnglishDates;

        /// <summary>
        /// The default location id 
        /// </summary>
        [JsonProperty]
        public int DefaultLocationId => _systemConfiguration.CmmSettings.DefaultLocationId;

        /// <summary>
        /// Required to enter a zipcode in Customer Ship To 
        /// </summary>
        [JsonProperty]
        public bool RequireZipCode => _systemConfiguration.OrderEntry.RequireZipCode;

        /// <summary>
        /// Option to allow for ZENLAVO to assign the default customer type from the options defined in CIC
        /// </summary>
        [JsonProperty]
        public bool ImportDefaultCustomer => _systemConfiguration.CustomerSettings.ImportCustomerType;

        /// <summary>
        /// The sequence number for the default customer type.
        /// </summary>
        [JsonProperty]
        public int DefaultCustomerTypeSeqNum => _systemConfiguration.OrderEntry.DefaultCustomerTypeSeqNum;

        /// <summary>
        /// The label/name given to the customer type
        /// </summary>
        [JsonProperty]
        public string DefaultCustomerTypeName => _systemConfiguration.OrderEntry.DefaultCustomerTypeName;

        /// <summary>
        /// An internal way to keep track of job numbers, used to distinguish orders.
        /// </summary>
        [JsonProperty]
        public string JobNumberPrompt => _systemConfiguration.OrderEntry.JobNumberPrompt;

        /// <summary>
        /// The store that's associated with the present environment.
        /// </summary>
        [JsonProperty]
        public int DefaultStore => _systemConfiguration.OrderEntry.SingleStore;

        /// <summary>
        /// [If Order Entry is in single store mode:] What store will supply prompt labels for price levels (may be the hub)
        /// </summary>
        [JsonProperty]
        public int DefaultStoreForPriceLevelLabels => _systemConfiguration.OrderEntry.StoreForPriceLevelLabels;

        /// <summary>
        /// Is the switch to allow user to add comment and assembly lines to orders enabled? Usually the Maintbld.exe will set the value as such.
        /// </summary>
        [JsonProperty]
        public bool AllowUnreferencedLines => _systemConfiguration.OrderEntry.AllowUnreferencedLines;

        /// <summary>
        /// Is the switch to allow user to add comment and assembly lines to Bidpro projects enabled? Usually the Maintbld.exe will set the value as such.
        /// </summary>
        [JsonProperty]
        public bool BidProAllowUnreferencedLines => _systemConfiguration.BidProSettings.AllowUnreferencedLines;

        /// <summary>
        /// The base percentage (as a decimal) used to calculate overhead.
        /// </summary>
        [JsonProperty]
        public double StandardOverheadMargin => _systemConfiguration.OrderEntry.StandardOverheadMargin;

        /// <summary>
        /// Determine whether the cost of a product should be displayed on the order.
        /// </summary>
        [JsonProperty]
        public bool ShowCost => _systemConfiguration.OrderEntry.ShowCost;

        /// <summary>
        /// The computer name of the system running ZENLAVO
        /// </summary>
        [JsonProperty]
        public string Hostname => Environment.MachineName;

        /// <summary>
        /// Retrieve the customer number for the store to show as the stores master account
        /// </summary>
        [JsonProperty]
        public int CustomerNumber => _systemConfiguration.CommonSettings.CustomerNumber;

        /// <summary>
        /// Is a customer order number required
        /// </summary>
        [JsonProperty]
        public bool RequireCustomerOrder => _systemConfiguration.OrderEntry.RequireCustomerOrder;

        /// <summary>
        /// Is a tax id required
        /// </summary>
        [JsonProperty]
        public bool RequireTaxId => _systemConfiguration.OrderEntry.RequireTaxId;

        /// <summary>
        /// Shows the required field option to select a city from the city list
        /// </summary>
        [JsonProperty]
        public bool RequireShipToCityFromCityList => _systemConfiguration.OrderEntry.RequireShipToCityFromCityList;

        /// <summary>
        /// The human-readable format of an ANSI string representing the USA formatting of a telephone 
        /// </summary>
        [JsonProperty]
        public string TelephoneFormat => _systemConfiguration.CommonSettings.TelephoneFormat;

        /// <summary>
        /// Is the At Least One Number Required
        /// </summary>
        [JsonProperty]
        public bool Telephone1Required => Telephone1RequiredFlag != TelephoneRequired.None;

        /// <summary>
        /// Is the At Least One Number Required
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TelephoneRequired.None)]
        public TelephoneRequired Telephone1RequiredFlag => _systemConfiguration.OrderEntry.Telephone1Required;

        /// <summary>
        /// Ad Source required on sales order
        /// </summary>
        [JsonProperty]
        public bool AdSourceRequired => AdSourceRequiredFlag != Zenlavo.Model.Flags.AdSourceRequired.NotRequired;

        /// <summary>
        /// Ad Source required on sales order
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.AdSourceRequired.NotRequired)]
        public AdSourceRequired AdSourceRequiredFlag => _systemConfiguration.OrderEntry.AdSourceRequired;

        /// <summary>
        /// If required requires entering a valid contract type for sales order
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.ContractTypeRequired.NotRequired)]
        public ContractTypeRequired ContractTypeRequiredFlag => _systemConfiguration.OrderEntry.ContractTypeRequired;

        /// <summary>
        /// If required requires entering a valid contract type for sales order
        /// </summary>
        [JsonProperty]
        public bool ContractTypeRequired => ContractTypeRequiredFlag != Zenlavo.Model.Flags.ContractTypeRequired.NotRequired;

        /// <summary>
        /// Contract type dropdown label
        /// </summary>
        [JsonProperty]
        public string ContractTypePrompt => _systemConfiguration.OrderEntry.ContractTypePrompt;

        /// <summary>
        /// Is there a required OrderType that must be Entered on orders and work orders?
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.OrderTypeRequired.NotRequired)]
        public OrderTypeRequired OrderTypeRequiredFlag => _systemConfiguration.OrderEntry.OrderTypeRequired;

        /// <summary>
        /// Is there a required OrderType that must be Entered on orders and work orders?
        /// </summary>
        [JsonProperty]
        public bool OrderTypeRequired => OrderTypeRequiredFlag != Zenlavo.Model.Flags.OrderTypeRequired.NotRequired;

        /// <summary>
        /// Order Type dropdown label
        /// </summary>
        [JsonProperty]
        public string OrderTypePrompt => _systemConfiguration.OrderEntry.OrderTypePrompt;

        /// <summary>
        /// Is there a required Service Type that must be Entered on orders and work orders?
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ServiceTypeRequired.NotRequired)]
        public ServiceTypeRequired ServiceTypeRequired => _systemConfiguration.OrderEntry.ServiceTypeRequired;

        /// <summary>
        /// Service Type dropdown label
        /// </summary>
        [JsonProperty]
        public string ServiceTypePrompt => _systemConfiguration.OrderEntry.ServiceTypePrompt;

        /// <summary>
        /// Is an Email required to be entered on the Sales Order
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EmailRequired.NotRequired)]
        public EmailRequired EmailRequired => _systemConfiguration.OrderEntry.EmailRequired;

        /// <summary>
        /// is the Measure Date required?
        /// </summary>
        [JsonProperty]
        public bool RequireMeasureDate => _systemConfiguration.OrderEntry.RequireMeasureDate;

        /// <summary>
        /// What is the prompt for the Measure Date field?
        /// </summary>
        [JsonProperty]
        public string MeasureDatePrompt => _systemConfiguration.OrderEntry.MeasureDatePrompt;

        /// <summary>
        /// Is Customer PO Number required
        /// </summary>
        [JsonProperty]
        public bool RequireCustomerClaim => _systemConfiguration.OrderEntry.RequireCustomerClaim;

        /// <summary>
        /// Is Customer Estimate Number required
        /// </summary>
        [JsonProperty]
        public bool RequireCustomerQuote => _systemConfiguration.OrderEntry.RequireCustomerQuote;

        /// <summary>
        /// Display supplier on orders for roll goods products 
        /// </summary>
        [JsonProperty]
        public bool DisplayRollProductsSupplier => _systemConfiguration.OrderEntry.DisplayRollProductsSupplier;

        /// <summary>
        /// Should sales order screen show vendor and/or supplier
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), VendorDisplay.Neither)]
        public VendorDisplay ShowVendor => _systemConfiguration.OrderEntry.ShowVendor;

        /// <summary>
        /// Is the switch to display supplier in the Inventory screen set
        /// </summary>
        [JsonProperty]
        public bool ShowSupplierInInventory => _systemConfiguration.InventorySettings.ShowSupplierInInventory;

        /// <summary>
        /// Is the option to auto resolve buy sell quantities enabled in the CIC
        /// </summary>
        [JsonProperty]
        public bool AutoResolveBuySellQuantity => _systemConfiguration.OrderEntry.AutoResolveBuySellQuantity;

        /// <summary>
        /// Is the option to display the gross profit percentage set
        /// </summary>
        [JsonProperty]
        public bool ShowGrossProfit => _systemConfiguration.OrderEntry.ShowGrossProfit;

        /// <summary>
        /// Is net sell price listed as GST inclusive
        /// </summary>
        [JsonProperty]
        public bool IsBCOEGSTIncluded => _systemConfiguration.OrderEntry.IsGSTIncluded;

        /// <summary>
        /// Is net sell price listed as GST inclusive
        /// </summary>
        [JsonProperty]
        public bool ISBidProGSTIncluded => _systemConfiguration.BidProSettings.ISBidProGSTIncluded;

        /// <summary>
        /// This is a fixed value, serialized the same for every user.
        /// </summary>
        [JsonProperty]
        public int DefaultSampleCheckout => 2;

        /// <summary>
        /// This relies on the constructor having added DefaultStore to Stores. The key is read
        /// live, so it depends on SingleStore being unchanged since construction.
        /// </summary>
        [JsonProperty]
        public LegacyStoreInfo DefaultStoreInfo => Stores[DefaultStore];

        /// <summary>
        /// Does this client have SolraTec on this machine?
        /// </summary>
        [JsonIgnore]
        public bool SolraTecAvailable => _systemConfiguration.CommonSettings.SolraTecAvailable;

        /// <summary>
        /// Is a SolraTec an option for this company?
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SolraTec.DoNotUse)]
        public SolraTec UseSolraTec => _systemConfiguration.CommonSettings.UseSolraTec;

        /// <summary>
        /// Is the store number used for outputting to FloorCo?
        /// </summary>
        [JsonIgnore]
        public bool FloorCoAvailable => _systemConfiguration.CommonSettings.FloorCoAvailable;

        /// <summary>
        /// Is the store number used for outputting to Floor Club?
        /// </summary>
        [JsonIgnore]
        public bool FloorClubAvailable => _systemConfiguration.CommonSettings.FloorClubAvailable;

        /// <summary>
        /// Estimated Delivery Date is a required field for sales orders
        /// </summary>
        [JsonProperty]
        public bool RequireEstimatedDeliveryDate => _systemConfiguration.OrderEntry.RequireEstimatedDeliveryDate;
        
        /// <summary>
        /// Receipts only to your main store
        /// </summary>
        [JsonProperty]
        public bool ReceiptsFromDefaultStoreOnly => _systemConfiguration.OrderEntry.ReceiptsFromDefaultStoreOnly;

        /// <summary>
        /// Are price levels used in Desk/Online
        /// </summary>
        [JsonProperty]
        public bool UsePriceLevel => _systemConfiguration.CommonSettings.UsePriceLevel != Model.Flags.UsePriceLevel.DoNotUse;

        /// <summary>
        /// Use the store name in place of the store number on print outs
        /// </summary>
        [JsonProperty]
        public bool UseStoreNameOnPrintouts => _systemConfiguration.OrderEntry.UseStoreNameOnPrintouts;

        /// <summary>
        /// Used for integration with paperless documents
        /// </summary>
        [JsonProperty]
        public string CompanyInfoLine1
        {
            // Set only in the constructor, from CompanyInfo.Address1.
            get;
            private set;
        }

        /// <summary>
        /// Used for integration with paperless documents
        /// </summary>
        [JsonProperty]
        public string CompanyInfoLine2
        {
            // Set only in the constructor, from CompanyInfo.Address2.
            get;
            private set;
        }

        /// <summary>
        /// Used for integration with paperless documents
        /// </summary>
        [JsonProperty]
        public string CompanyInfoLine3
        {
            // Set only in the constructor, from CompanyInfo.CityStateZip.
            get;
            private set;
        }

        /// <summary>
        /// Used for integration with paperless documents
        /// </summary>
        [JsonProperty]
        public string CompanyInfoLine4
        {
            // Set only in the constructor, from CompanyInfo.PhoneFax.
            get;
            private set;
        }

        /// <summary>
        /// Display on order inventory for mill quantities 
        /// </summary>
        [JsonProperty]
        public bool DisplayOnOrderInventory => _systemConfiguration.OrderEntry.DisplayOnOrderInventory;

        /// <summary>
        /// Copy the service notes from the line note when placing an order through the Online Portal.
        /// </summary>
        [JsonProperty]
        public bool CopyServiceNotes => _systemConfiguration.OrderEntry.CopyServiceNotes;

        /// <summary>
        /// Set the new line price
        /// </summary>
        [JsonProperty]
        public bool SetNewLinePrice => _systemConfiguration.OrderEntry.SetNewLinePrice;

        /// <summary>
        /// Is the User licensed to use Bid Pro
        /// </summary>
        [JsonProperty]
        public bool BidProLicensed => _systemConfiguration.LicenseSettings.BidPro.Active;

        /// <summary>
        /// Is the User licensed to use Schedule Pro
        /// </summary>
        [JsonProperty]
        public bool ScheduleProLicensed => _systemConfiguration.LicenseSettings.SchedulePro.Active;

        /// <summary>
        /// Is the User licensed to use Installer Pro Mobile
        /// </summary>
        [JsonProperty]
        public bool InstallerProMobileLicensed => _systemConfiguration.LicenseSettings.InstallerProMobile.Active;

        /// <summary>
        /// Is the user licensed for contract pricing
        /// </summary>
        [JsonProperty]
        public bool IsContractPricingLicensed => _systemConfiguration.LicenseSettings.ContractPricing.Active;

        /// <summary>
        /// What the default status of line should be when the line is added to the document that can be OnOrder, Stocked, OrderComplete
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.None)]
        public OrderLineStatus DefaultLineStatus => _systemConfiguration.OrderEntry.DefaultLineStatus;

        /// <summary>
        /// Color cross over lines when scheduling
        /// </summary>
        [JsonProperty]
        public bool ColorCrossOver => _systemConfiguration.OrderEntry.ColorCrossOver;

        /// <summary>
        /// Allow editing cost in OE
        /// </summary>
        [JsonProperty]
        public bool EditCost => _systemConfiguration.OrderEntry.EditCost;

        /// <summary>
        /// Sets users ability to place, edit, and cancel online web orders. If this switch is off (set to False), users will not place, edit, nor cancel any web orders.
        /// </summary>
        [JsonProperty]
        public bool CreateWebOrders => _systemConfiguration.OrderEntry.CreateWebOrders;

        /// <summary>
        /// The Credit Card processor used by Zenlavo.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CreditCardProcessor.None)]
        public CreditCardProcessor CreditCardProcessor => _systemConfiguration.PaymentSettings.Processor;

        /// <summary>
        /// Is the option to allow payments to be processed on another store(Hub) enabled
        /// </summary>
        [JsonProperty]
        public bool AllowCrossStorePayment => _systemConfiguration.PaymentSettings.AllowCrossStorePayment;

        /// <summary>
        /// Execute Reports With Paperless Archiving
        /// </summary>
        [JsonProperty]
        public bool UsePaperless => _systemConfiguration.CommonSettings.UsePaperless;

        /// <summary>
        /// Allows over assigning by inventory using the shift 7 (ASR) feature
        /// </summary>
        [JsonProperty]
        public bool AllowOverAssignOfInventory => _systemConfiguration.InventorySettings.AllowOverAssignOfInventory;

        /// <summary>
        /// Allows assigning Inventory from an Open Order line 
        /// </summary>
        [JsonProperty]
        public bool AllowAssignOfOnOrderInventory => _systemConfiguration.InventorySettings.AllowAssignOfOnOrderInventory;

        /// <summary>
        /// Label to describe the manufacturer of the product.
        /// </summary>
        [JsonProperty]
        public string ModelPrompt => _systemConfiguration.BidProSettings.ModelPrompt;

        /// <summary>
        /// True if area in the area file is required
        /// </summary>
        [JsonProperty]
        public bool RequireAreaInAreaFile => _systemConfiguration.BidProSettings.RequireAreaInAreaFile;

        /// <summary>
        /// Restrict areas to match what is in the BidPro file
        /// </summary>
        [JsonProperty]
        public bool RestrictWorkOrderArea => _systemConfiguration.OrderEntry.RestrictWorkOrderArea;

        /// <summary>
        /// Label describing the estimated delivery date field.
        /// </summary>
        [JsonProperty]
        public string EstimatedDeliveryPrompt => _systemConfiguration.OrderEntry.EstimatedDeliveryPrompt;

        /// <summary>
        /// Default quantity of an item during sale
        /// </summary>
        [JsonProperty]
        public int DefaultOrderLineQuantity => _systemConfiguration.OrderEntry.DefaultOrderLineQuantity;

        /// <summary>
        /// Generate purchase orders only on product lines
        /// </summary>
        [JsonProperty]
        public bool GenPoProductLinesOnly => _systemConfiguration.OrderEntry.GenPoProductLinesOnly;

        /// <summary>
        /// The options are Material, Labor, Labor & Material, None
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), OverheadMarginBase.Material)]
        public OverheadMarginBase OverheadSetup => _systemConfiguration.OrderEntry.OverheadSetup;

        /// <summary>
        /// Allow change to the 'Net Cost' column on Order Entry and skip the 'New Cost?' prompt when adjusting material price
        /// </summary>
        [JsonProperty]
        public bool EditSpecialCost => _systemConfiguration.OrderEntry.EditSpecialCost;

        /// <summary>
        /// Is a Customer Field Required in BidPro
        /// </summary>
        [JsonProperty]
        public bool RequireCustomerEstimate => _systemConfiguration.BidProSettings.RequireCustomer;

        /// <summary>
        /// Display Supplier in OE for lines not referencing Supply File
        /// </summary>
        [JsonProperty]
        public bool DisplaySupplierForUnreferencedLines => _systemConfiguration.OrderEntry.DisplaySupplierForUnreferencedLines;

        /// <summary>
        /// Get supplier from the Customer Supplier Focus file
        /// </summary>
        [JsonProperty]
        public bool SupplierFromSupplierFile => _systemConfiguration.OrderEntry.SupplierFromSupplierFile;

        /// <summary>
        /// The state where the user wants the tax buoton to be set by default when entering an order
        /// </summary>
        [JsonProperty]
        public bool DefaultTaxInclusiveOrderEntry => _systemConfiguration.OrderEntry.DefaultTaxInclusiveOrderEntry;

        /// <summary>
        /// The state where the user wants the tax buoton to be set by default when entering an order
        /// </summary>
        [JsonProperty]
        public bool DefaultTaxInclusiveBidpro => _systemConfiguration.BidProSettings.DefaultTaxInclusive;

        /// <summary>
        /// The switch to add a delivery note to an order can be done automatically and silently (i.e. without posting the update to the server) by adding a 'Delivery Note' line.
        /// </summary>
        [JsonProperty]
        public bool AutomaticallyPostEstimatedDeliveryDate => _systemConfiguration.OrderEntry.AutomaticallyPostEstimatedDeliveryDate;

        /// <summary>
        /// Computer Generated Invoice/Quote Numbers Only
        /// </summary>
        [JsonProperty]
        public bool ComputerGeneratedInvoiceQuoteNumbersOnly => _systemConfiguration.OrderEntry.ComputerGeneratedInvoiceQuoteNumbersOnly;

        /// <summary>
        /// The font for the notes to be used on print out sheets
        /// </summary>
        [JsonProperty]
        public Font NotesFont => _systemConfiguration.CommonSettings.NotesFont;

        /// <summary>
        /// Edit remarks for Order Entry
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EditRemarks.No)]
        public EditRemarks EditRemarks => _systemConfiguration.CmmSettings.EditRemarks;

        /// <summary>
        /// Is this User an Admin for CMM and Comm Center?
        /// </summary>
        [JsonProperty]
        public bool CmmAndCommunicationCenterAdminRight { get; private set; }

        /// <summary>
        /// Is the product's store defaulting to the order store in order entry level prompts
        /// </summary>
        [JsonProperty]
        public bool ProductsStoreDefaultsToOrderStore => _systemConfiguration.OrderEntry.ProductsStoreDefaultsToOrderStore;

        /// <summary>
        /// Which store to use for the customer
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), UseCustomerStore.DefaultStore)]
        public UseCustomerStore UseCustomerStore => _systemConfiguration.OrderEntry.UseCustomerStore;

        /// <summary>
        /// Written through ZenlavoEnumConverter, which is given CustomerNameExport.Individual as
        /// its extra argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CustomerNameExport.Individual)]
        public CustomerNameExport CustomerNameExport => _systemConfiguration.CustomerSettings.CustomerNameExport;

        /// <summary>
        /// Written through ZenlavoEnumConverter, which is given DoNotAllowMailingsOrCalls as its
        /// extra argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CustomerContactType.DoNotAllowMailingsOrCalls)]
        public CustomerContactType CustomerContactType => _systemConfiguration.CustomerSettings.CustomerContactType;

        /// <summary>
        /// Written through ZenlavoEnumConverter, which is given LinePricePrompt.OrderStore as its
        /// extra argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), LinePricePrompt.OrderStore)]
        public LinePricePrompt AssignLinePriceLevelPrompts => _systemConfiguration.OrderEntry.AssignLinePriceLevelPrompts;

        /// <summary>
        /// This is read from OrderEntry settings, not from the per-store TaxMethod column loaded
        /// into Stores.
        /// </summary>
        [JsonProperty]
        public bool SalesTaxByStore => _systemConfiguration.OrderEntry.SalesTaxByStore;

        /// <summary>
        /// PhonePrompt1 to PhonePrompt4 are separate customer-settings labels, each passed through
        /// unchanged.
        /// </summary>
        [JsonProperty]
        public string PhonePrompt1 => _systemConfiguration.CustomerSettings.PhonePrompt1;

        [JsonProperty]
        public string PhonePrompt2 => _systemConfiguration.CustomerSettings.PhonePrompt2;

        [JsonProperty]
        public string PhonePrompt3 => _systemConfiguration.CustomerSettings.PhonePrompt3;

        [JsonProperty]
        public string PhonePrompt4 => _systemConfiguration.CustomerSettings.PhonePrompt4;

        /// <summary>
        /// The key is the store number. The constructor's ContainsKey checks mean each store
        /// appears once, and the DefaultStore key is always present.
        /// </summary>
        [JsonProperty]
        public Dictionary<int, LegacyStoreInfo> Stores
        {
            // Filled only by the constructor. Callers can still change the entries of the returned
            // dictionary.
            get;
            private set;
        }

        /// <summary>
        /// The list comes straight from AccountingSettings, so changes a caller makes to it act on
        /// that settings object's list.
        /// </summary>
        [JsonProperty]
        public List<string> GSTOptions => _systemConfiguration.AccountingSettings.GSTOptions;
        
        [JsonProperty]
        public bool UseGSTCoding => _systemConfiguration.AccountingSettings.UseGSTCoding;

        [JsonProperty]
        public bool AllowReferralOverride => _systemConfiguration.OrderEntry.AllowReferralOverride;

        /// <summary>
        /// This is the claim counterpart of AdSourceRequiredFlag and uses the same converter
        /// argument, NotRequired.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.AdSourceRequired.NotRequired)]
        public AdSourceRequired AdSourceRequiredClaim => _systemConfiguration.OrderEntry.AdSourceRequiredClaim;

        /// <summary>
        /// This is the claim counterpart of ServiceTypeRequired, with the same converter argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ServiceTypeRequired.NotRequired)]
        public ServiceTypeRequired ServiceTypeRequiredClaim => _systemConfiguration.OrderEntry.ServiceTypeRequiredClaim;

        /// <summary>
        /// This is the claim counterpart of ContractTypeRequiredFlag, with the same converter
        /// argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.ContractTypeRequired.NotRequired)]
        public ContractTypeRequired ContractTypeRequiredClaim => _systemConfiguration.OrderEntry.ContractTypeRequiredClaim;

        /// <summary>
        /// This is the claim counterpart of OrderTypeRequiredFlag, with the same converter
        /// argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.OrderTypeRequired.NotRequired)]
        public OrderTypeRequired OrderTypeRequiredClaim => _systemConfiguration.OrderEntry.OrderTypeRequiredClaim;

        [JsonProperty]
        public bool AlwaysShowInstallStore => _systemConfiguration.OrderEntry.AlwaysShowInstallStore;
        
        [JsonProperty]
        public bool RequireSpecifyInstallStore => _systemConfiguration.OrderEntry.RequireSpecifyInstallStore;

        /// <summary>
        /// The display value is the username
        /// </summary>
        public override string ToString()
        {
            // The username comes from the configuration built in the constructor.
            return Username;
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on Username, using ordinal, case-sensitive string comparison.
            // Two instances for the same user are equal even if their settings were read at
            // different times.
            return obj != null && obj is LegacyUserParameters && ((LegacyUserParameters)obj).Username == Username;
        }

        public override int GetHashCode()
        {
            // This hash uses the same single field as Equals, which keeps the two consistent for
            // dictionary and set use.
            return Username.GetHashCode();
        }

        /// <summary>
        /// Factory Method to create the UserParameters object
        /// </summary>
        /// <param name="username">Optional: The user to get the parameters for</param>
        /// <returns>The UserParameters</returns>
        public static LegacyUserParameters Get(string username = "")
        {
            // A null, empty or whitespace-only name means the currently logged-on user.
            if (string.IsNullOrWhiteSpace(username))
            {
                username = DbLogon.Username;
            }

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Group entries and the SYSTEM account are excluded, so neither can be returned as
                // the resolved user.
                cmd.CommandText = "SELECT [User] FROM [dbo].[UserList] WHERE [IsGroup]=0 AND [User]=@P1 AND [User]<>'SYSTEM'";
                SqlHelper.AddWithValue(cmd, "@P1", username);
                // The logged-on user's name is passed as the fallback result of this lookup, and
                // the result replaces the requested name.
                username = SqlHelper.ExecuteScalar(cmd, DbLogon.Username);
            }

            // The name passed on is the one resolved by the query above, not necessarily the one
            // given by the caller.
            return new LegacyUserParameters(username);
        }

        public static List<LegacyUserParameters> GetParametersForAllUsers()
        {
            List<LegacyUserParameters> parameters = new List<LegacyUserParameters>();
            // All names are read, and the reader closed, before any constructor runs, because each
            // constructor issues its own commands.
            List<string> usernames = new List<string>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The same filter as Get applies here: no groups, no SYSTEM. With no ORDER BY, the
                // order of the returned list is not fixed.
                cmd.CommandText = "SELECT [User] FROM [dbo].[UserList] WHERE [IsGroup]=0 AND [User]<>'SYSTEM'";

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // GetString requires a non-null User value in each row.
                        usernames.Add(rdr.GetString(0));
                    }
                }
            }

            foreach (var username in usernames)
            {
                // Only exactly empty names are skipped. A name made of spaces still gets a
                // constructor call.
                if (username != "")
                {
                    parameters.Add(new LegacyUserParameters(username));
                }
            }

            return parameters;
        }
    }
}
