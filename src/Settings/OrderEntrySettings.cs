/*
 * Loads order-entry settings for one user lazily and caches them, through the inherited Get/Set
 * and GetPosConfig/SetPosConfig helpers, from configuration sections such as BCOE, PosConfig and
 * RSysConfig, and from the Store table for store numbers. Each property has a nullable backing
 * field (or a reference field) where null means "not read yet": the first getter call fills it,
 * later calls return the cached value, and Reset clears every field so that the next access reads
 * the source again. Setters write through Set; some update the cache only when Set reports
 * success, others update it whatever the write does. Store visibility queries all go through
 * StoreUse, which merges every row of the Store table with three configured store lists. The
 * constructor is internal, so instances come only from code in the same assembly.
 */
using System;
using System.Collections.Generic;

using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

using Zenlavo.Utility;

namespace Zenlavo.Settings
{
    #region OrderEntrySettings

    /// <summary>
    /// Settings for Order Entry
    /// </summary>
    public class OrderEntrySettings : AbstractSettings
    {
        #region Constructors

        /// <summary>
        /// Constructor for OrderEntrySettings
        /// </summary>
        internal OrderEntrySettings( string username )
            : base( username )
        {
            // Calling Reset here puts every cache field into its "not loaded" state, so this
            // constructor does no configuration or database reads of its own; each value is
            // fetched the first time its property is read.
            Reset();
        }

        #endregion

        #region Reset

        /// <summary>
        /// Reset data
        /// </summary>
        public override void Reset()
        {
            // Clearing a field makes the next read of its property go back to configuration or the
            // database.
            _defaultStore = null;

            // GST related property:
            _isGSTIncluded = null;

            // Ref product code:
            _referralProductCode = null;

            // The remaining fields are cleared the same way. Because every getter tests for null
            // before loading, any property read after Reset goes back to its source, including the
            // Store table queries behind DefaultStore, SingleStore, StoreForPriceLevelLabels and
            // StoreUse.
            _requireTaxId = null;
            _requireShipToCityFromCityList = null;
            _requireZipCode = null;

            // Enum-typed caches such as this one are nullable wrappers around the enum, so null
            // still means unloaded and no enum member has to be set aside as a sentinel.
            _telephone1Required = null;
            _adSourceRequired = null;
            _adSourceRequiredClaim = null;
            _contractTypeRequired = null;
            _contractTypeRequiredClaim = null;
            _contractTypePrompt = null;
            _orderTypeRequired = null;
            _orderTypeRequiredClaim = null;
            _orderTypePrompt = null;
            _serviceTypeRequired = null;
            _serviceTypeRequiredClaim = null;
            _serviceTypePrompt = null;
            _jobNumberPropmpt = null;
            _emailRequired = null;

            _requireMeasureDate = null;
            _measureDatePrompt = null;
            _requireCustomerOrder = null;
            _requireCustomerClaim = null;
            _requireCustomerQuote = null;
            _displayOnOrderInventory = null;
            _copyServiceNotes = null;
            _setNewLinePrice = null;
            _defaultLineStatus = null;
            _createWebOrders = null;
            _useWorkOrderLines = null;
            _useCustomerStore = null;
            _hideNoPrice = null;
            _maskCreditCard = null;
            _allowUnreferencedLines = null;
            _standardOverheadMargin = null;
            _showCost = null;
            _showVendor = null;
            _autoResolveBuySellQuantity = null;
            _showGrossProfit = null;
            _requireEstimatedDeliveryDate = null;
            _receiptsFromDefaultStoreOnly = null;
            _defaultCustomerTypeSeqNum = null;
            _defaultCustomerTypeName = null;
            _useStoreNameOnPrintouts = null;
            _colorCrossOver = null;
            _editCost = null;
            // Cleared prompt strings such as _estimatedDeliveryPrompt on the next line are read
            // again and passed through StripApmersand again on the next access.
            _restrictWorkOrderArea = null;
            _estimatedDeliveryPrompt = null;
            _orderLineDefaultQuantity = null;
            _genPoProductLinesOnly = null;
            _overheadSetup = null;
            _editSpecialCost = null;
            _displaySupplierForUnreferencedLines = null;
            _displayRollProductsSupplier = null;
            _supplierFromSupplierFile = null;
            _defaultTaxInclusiveOrderEntry = null;
            _automaticallyPostEstimatedDeliveryDate = null;
            _computerGeneratedInvoiceQuoteNumbersOnly = null;
            _defaultPriceLevel = null;
            // Clearing _storeUse and _storeInfo drops the whole per-store lists. The next
            // visibility check or StoreInfo lookup rebuilds them from the database and from the
            // Order, Product and Inventory Stores settings.
            _priceArray = null;
            _storeUse = null;
            _storeInfo = null;
            _allowBillQty = null;
            _lockSalesRep = null;
            _lockTaxStatus = null;
            _lockSoldTo = null;
            _automaticCreditCheck = null;
            _creditCheckAtJobCosting = null;
            // This also discards any value assigned through the SalesTaxByStore setter. That
            // setter changes only the cache, so after Reset the country rule and the PosConfig
            // value apply again.
            _salesTaxByStore = null;
            _storeByNumber = null;
            _psReferralTracing = null;
            _combinecosts = null;
            _showsupplier = null;
            _itemManfDesc = null;
            _productsStoreDefaultsToOrderStore = null;
            _useItemProductsGroup = null;
            _soldToCriteria = null;
            _levelOneDiscountCodes = null;
            _psMemberLevelOneDisc = null;
            _psMemberLevelTwoDisc = null;
            _psClientLevelOneDisc = null;
            _psClientLevelTwoDisc = null;
            _psReferFeeMethod = null;
            _floorCoRefRate = null;
            _storeForPriceLevelLabels = null;
            _singleStore = null;
            _assignLinePriceLevelPrompts = null;
            _includeReferralsInJobCost = null;
            _lineLock = null;
            _useCustomerPickup = null;
            _balanceLinesWithHeader = null;
            _allowReferralOverride = null;
            _integrateProviderEarnings = null;
            _disclaimer = null;
            _alwaysShowInstallStore = null;
            _requireSpecifyInstallStore = null;
            _jobCostNotCostedInventory = null;
            _jobCostingAndPickingTicketWithCreditLimitNotReached = null;
            _jobCostingAndPickingTicketWithBalance = null;
            _showlinegp = null;
            _slmnPayType = null;
            _creditLimitOverride = null;
            _creditCheckDeliveredOnly = null;
            _pickingTicketCreditCheck = null;
            _restrictPickingTicketPrinting = null;
            // This is the last field cleared. Every cache field declared below has a matching line
            // in this method, so a new cached property needs one here too, or it keeps its value
            // across Reset.
            _defaultCreditLimit = null;
        }

        #endregion

        #region Store Related Methods


        /// <summary>
        /// Cached default store number. It is resolved once against the Store table and reused
        /// until Reset.
        /// </summary>
        private int? _defaultStore;
        /// <summary>
        /// Default store
        /// </summary>
        public int DefaultStore
        {
            get
            {
                if( !_defaultStore.HasValue )
                {
                    // Starts from the "Single Store" global parameter, with 0 passed as the
                    // fallback. SingleStore reads the same entry and checks it the same way, but
                    // the two properties keep separate caches.
                    int defaultStore = Get<int>( "BCOE", "Global Parameters", "Single Store", 0 );
                    using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                    {
                        // Counts active rows with the configured number. A result of 0 means that
                        // store is missing or marked inactive, and the code then looks for a
                        // replacement.
                        sqlCommand.CommandText = "SELECT COUNT(*) FROM [dbo].[Store] WHERE [Store]=" + defaultStore.ToString() + " AND [Inactive]=0";
                        int storeExists = SqlHelper.ExecuteScalar<int>( sqlCommand, 0 );
                        if( storeExists == 0 )
                        {
                            // Replacement store: ExecuteScalar takes the first column of the first
                            // row, and because the query is ordered by Store this is the
                            // lowest-numbered active store. Example: configured store 5 is
                            // inactive and active stores are 2 and 7, so DefaultStore becomes 2.
                            // The 0 handed to SqlHelper is the fallback value supplied for when
                            // nothing comes back.
                            sqlCommand.CommandText = "SELECT [Store] FROM [dbo].[Store] WITH(NOLOCK) WHERE [Inactive]=0 ORDER BY [Store]";
                            defaultStore = SqlHelper.ExecuteScalar<int>( sqlCommand, 0 );
                        }
                    }
                    // The value is cached only after both queries finish, so the database is hit
                    // at most once per Reset for this property.
                    _defaultStore = defaultStore;
                }
                return _defaultStore.Value;
            }
        }

        /// <summary>
        /// Gets StoreInfo for DefaultStore
        /// </summary>
        public Zenlavo.Model.Types.StoreInfo DefaultStoreInfo
        {
            get
            {
                // Looks up the resolved default store in the StoreInfo dictionary, which is loaded
                // on first use. The Dictionary indexer throws KeyNotFoundException if GetStores
                // produced no entry for that store number.
                return StoreInfo[DefaultStore];
            }
        }

        #endregion

        #region GST Related Data

        /// <summary>
        /// isGSTIncluded for GST feature
        /// </summary>

        private bool? _isGSTIncluded;
        /// <summary>
        /// Read-only. The value comes from POSCONFIG key "215", with false passed as the fallback,
        /// and stays cached until Reset.
        /// </summary>
        public bool IsGSTIncluded
        {
            get
            {
                if (!_isGSTIncluded.HasValue)
                {
                    _isGSTIncluded = base.Get<bool>(POSCONFIG, POSCONFIG, "215", false);
                }
                return _isGSTIncluded.Value;
            }
        }



        #endregion

        /// <summary>
        /// Cached sequence number of the referral product; null until first read or assignment.
        /// </summary>
        private int? _referralProductCode;
        /// <summary>
        /// The sequence number of the referral product.
        /// </summary>
        public int ReferralProductCode
        {
            get
            {
                if( !_referralProductCode.HasValue )
                {
                    // Passes -1 as the fallback, so callers get -1 rather than a valid sequence
                    // number when Get falls back to it.
                    _referralProductCode = Get<int>( POSCONFIG, POSCONFIG, "55", -1 );
                }
                return _referralProductCode.Value;
            }
            set
            {
                // The cache is updated before Set runs, and Set's result is ignored, so the cached
                // value changes even if the write does not. UseWorkOrderLines, UseCustomerStore,
                // LockSoldTo, AutomaticCreditCheck and JobCostingAndPickingTicketWithBalance work
                // the other way and cache only when Set returns true.
                _referralProductCode = value;
                Set( POSCONFIG, POSCONFIG, "55", _referralProductCode.Value );
            }
        }

        #region _useItemProductsGroup


        /// <summary>
        /// Cached flag, read from the POSCONFIG entry keyed by the PosEqu.UseItemProductsGroup
        /// constant.
        /// </summary>
        private bool? _useItemProductsGroup;
        /// <summary>
        /// Use item products group
        /// </summary>
        public bool UseItemProductsGroup
        {
            get
            {
                if( !_useItemProductsGroup.HasValue )
                {
                    _useItemProductsGroup = Get<bool>( POSCONFIG, POSCONFIG, PosEqu.UseItemProductsGroup, false );
                }
                return _useItemProductsGroup.Value;
            }
            set
            {
                // The cache is set first and updated whatever Set returns.
                _useItemProductsGroup = value;
                // The flag is stored as the text "0" or "1" instead of a bool. This keeps the
                // written form explicit, and the bool getter reads that text back through
                // Get<bool>.
                if( _useItemProductsGroup == false )
                {
                    Set( POSCONFIG, POSCONFIG, PosEqu.UseItemProductsGroup, "0" );
                }
                else
                {
                    Set( POSCONFIG, POSCONFIG, PosEqu.UseItemProductsGroup, "1" );
                }
            }
        }
        #endregion

        #region Order Entry specific fields

        /// <summary>
        /// Cached "require tax id" flag, read once from POSCONFIG key "76", with false as the
        /// fallback.
        /// </summary>
        private bool? _requireTaxId;
        /// <summary>
        /// Require tax id
        /// </summary>
        public bool RequireTaxId
        {
            get
            {
                if( !_requireTaxId.HasValue )
                {
                    _requireTaxId = Get<bool>( POSCONFIG, POSCONFIG, "76", false );
                }
                return _requireTaxId.Value;
            }
        }

        #region RequireShipToCityFromCityList

        private bool? _requireShipToCityFromCityList;
        /// <summary>
        /// Require ship-to city from the city list
        /// </summary>
        public bool RequireShipToCityFromCityList
        {
            get
            {
                if( !_requireShipToCityFromCityList.HasValue )
                {
                    // Read from the BCOE "Order Entry" section. False is the fallback, so an unset
                    // entry means the ship-to city is not restricted to the city list.
                    _requireShipToCityFromCityList = Get<bool>( "BCOE", "Order Entry", "Require Ship-To City from City List", false );
                }
                return _requireShipToCityFromCityList.Value;
            }
        }
        #endregion


        #region RequireZipCode

        private bool? _requireZipCode;
        /// <summary>
        /// Require Zip code
        /// </summary>
        public bool RequireZipCode
        {
            get
            {
                if( !_requireZipCode.HasValue )
                {
                    // Read from the "Order Entry" section of bcoe, with false as the fallback;
                    // read-only and cached until Reset.
                    _requireZipCode = Get<bool>( "bcoe", "Order Entry", "Require Zip Code", false );
                }
                return _requireZipCode.Value;
            }
        }
        #endregion


        #region Telephone1Required

        /// <summary>
        /// Cached telephone 1 requirement, held as a nullable TelephoneRequired.
        /// </summary>
        private TelephoneRequired? _telephone1Required;
        /// <summary>
        /// Prompt for tel#1
        /// </summary>
        public TelephoneRequired Telephone1Required
        {
            get
            {
                if( !_telephone1Required.HasValue )
                {
                    // Get converts the stored value straight to the TelephoneRequired enum.
                    // TelephoneRequired.None is the fallback passed in.
                    _telephone1Required = Get<TelephoneRequired>( BCOE, ORDERENTRY, "Telephone 1 Required", TelephoneRequired.None );
                }
                return _telephone1Required.Value;
            }
        }
        #endregion

        #region AdSourceRequired

        private AdSourceRequired? _adSourceRequired;
        /// <summary>
        /// Prompt for Ad Source
        /// </summary>
        public AdSourceRequired AdSourceRequired
        {
            get
            {
                if( !_adSourceRequired.HasValue )
                {
                    // The order-side ad source requirement comes from POSCONFIG key "211". The
                    // claim variant below uses a separate named key, so orders and claims are
                    // configured independently.
                    _adSourceRequired = Get<AdSourceRequired>( POSCONFIG, POSCONFIG, "211", AdSourceRequired.NotRequired );
                }
                return _adSourceRequired.Value;
            }
        }
        #endregion
        #region AdSourceRequired Claim

        /// <summary>
        /// Claim-side counterpart of _adSourceRequired. It is cached separately so the two never
        /// share a value.
        /// </summary>
        private AdSourceRequired? _adSourceRequiredClaim;
        /// <summary>
        /// Prompt for Ad Source
        /// </summary>
        public AdSourceRequired AdSourceRequiredClaim
        {
            get
            {
                if( !_adSourceRequiredClaim.HasValue )
                {
                    // Named key "Ad Source Claim" in the same POSCONFIG section as key "211";
                    // NotRequired is the fallback.
                    _adSourceRequiredClaim = Get<AdSourceRequired>( POSCONFIG, POSCONFIG, "Ad Source Claim", AdSourceRequired.NotRequired );
                }
                return _adSourceRequiredClaim.Value;
            }
        }
        #endregion

        #region ContractType
        /// <summary>
        /// Cached contract type requirement for orders; its claim counterpart follows.
        /// </summary>
        private ContractTypeRequired? _contractTypeRequired;
        public ContractTypeRequired ContractTypeRequired
        {
            get
            {
                if( !_contractTypeRequired.HasValue )
                {
                    // Loaded from POSCONFIG key "212" as a ContractTypeRequired enum, with
                    // NotRequired as the fallback. Only this cached value is returned.
                    _contractTypeRequired = Get<ContractTypeRequired>( POSCONFIG, POSCONFIG, "212", ContractTypeRequired.NotRequired );
                }

                bool contractTypeRequired = Get<bool>( "PosConfig", "PosConfig", PosEqu.ContractType_Req, false );

                return _contractTypeRequired.Value;
            }
        }
        #endregion

        #region ContractType Claim
        /// <summary>
        /// Claim-side contract type requirement, cached separately from the order-side one.
        /// </summary>
        private ContractTypeRequired? _contractTypeRequiredClaim;
        public ContractTypeRequired ContractTypeRequiredClaim
        {
            get
            {
                if( !_contractTypeRequiredClaim.HasValue )
                {
                    // Read from the named key "Contract Type Claim"; NotRequired is the fallback.
                    _contractTypeRequiredClaim = Get<ContractTypeRequired>( POSCONFIG, POSCONFIG, "Contract Type Claim", ContractTypeRequired.NotRequired );
                }

                bool contractTypeRequired = Get<bool>( "PosConfig", "PosConfig", PosEqu.ContractType_Req, false );

                return _contractTypeRequiredClaim.Value;
            }
        }
        #endregion

        #region ContractType Prompt
        /// <summary>
        /// Cached label text for the contract type prompt; null means not loaded.
        /// </summary>
        private string _contractTypePrompt;
        public string ContractTypePrompt
        {
            get
            {
                if( _contractTypePrompt == null )
                {
                    // Even the empty fallback goes through StripApmersand. The cache test is for
                    // null, so any non-null result, including an empty string, is kept and not
                    // read again until Reset.
                    _contractTypePrompt = StripApmersand( Get<string>( "PosConfig", "PosConfig", PosEqu.ContractTypePrompt, "" ) );
                }
                return _contractTypePrompt;
            }
        }
        #endregion




        #region OrderType
        /// <summary>
        /// Cached order type requirement for orders.
        /// </summary>
        private OrderTypeRequired? _orderTypeRequired;
        /// <summary>
        /// Prompt for order type
        /// </summary>
        public OrderTypeRequired OrderTypeRequired
        {
            get
            {
                if( !_orderTypeRequired.HasValue )
                {
                    // POSCONFIG key "213", converted to OrderTypeRequired, with NotRequired as the
                    // fallback.
                    _orderTypeRequired = Get<OrderTypeRequired>( POSCONFIG, POSCONFIG, "213", OrderTypeRequired.NotRequired );
                }
                return _orderTypeRequired.Value;
            }
        }
        #endregion
        #region OrderType Claim
        private OrderTypeRequired? _orderTypeRequiredClaim;
        /// <summary>
        /// Prompt for order type
        /// </summary>
        public OrderTypeRequired OrderTypeRequiredClaim
        {
            get
            {
                if( !_orderTypeRequiredClaim.HasValue )
                {
                    // Claim variant, read from the named key "Order Type Claim" instead of "213".
                    _orderTypeRequiredClaim = Get<OrderTypeRequired>( POSCONFIG, POSCONFIG, "Order Type Claim", OrderTypeRequired.NotRequired );
                }
                return _orderTypeRequiredClaim.Value;
            }
        }
        #endregion

        #region Order Type Prompt
        private string _orderTypePrompt;
        public string OrderTypePrompt
        {
            get
            {
                if( _orderTypePrompt == null )
                {
                    // Prompt text from PosConfig key "207", passed through StripApmersand once and
                    // cached.
                    _orderTypePrompt = StripApmersand( Get<string>( "PosConfig", "PosConfig", "207", "" ) );
                }
                return _orderTypePrompt;
            }
        }
        #endregion



        #region Service Type
        private ServiceTypeRequired? _serviceTypeRequired;
        /// <summary>
        /// Prompt for service type
        /// </summary>
        public ServiceTypeRequired ServiceTypeRequired
        {
            get
            {
                if( !_serviceTypeRequired.HasValue )
                {
                    // POSCONFIG key "214", converted to ServiceTypeRequired, with NotRequired as
                    // the fallback.
                    _serviceTypeRequired = Get<ServiceTypeRequired>( POSCONFIG, POSCONFIG, "214", ServiceTypeRequired.NotRequired );
                }
                return _serviceTypeRequired.Value;
            }
        }
        #endregion
        #region Service Type Claim
        private ServiceTypeRequired? _serviceTypeRequiredClaim;
        /// <summary>
        /// Prompt for service type
        /// </summary>
        public ServiceTypeRequired ServiceTypeRequiredClaim
        {
            get
            {
                if( !_serviceTypeRequiredClaim.HasValue )
                {
                    // Claim variant, read from the named key "Service Offering Claim".
                    _serviceTypeRequiredClaim = Get<ServiceTypeRequired>( POSCONFIG, POSCONFIG, "Service Offering Claim", ServiceTypeRequired.NotRequired );
                }
                return _serviceTypeRequiredClaim.Value;
            }
        }
        #endregion

        #region Service Type Prompt
        private string _serviceTypePrompt;
        public string ServiceTypePrompt
        {
            get
            {
                if( _serviceTypePrompt == null )
                {
                    // Prompt text from PosConfig key "208", handled the same way as the other
                    // prompts.
                    _serviceTypePrompt = StripApmersand( Get<string>( "PosConfig", "PosConfig", "208", "" ) );
                }
                return _serviceTypePrompt;
            }
        }
        #endregion

        #region Job Number Prompt
        /// <summary>
        /// Cached job number label; null until first read.
        /// </summary>
        private string _jobNumberPropmpt;
        public string JobNumberPrompt
        {
            get
            {
                if( _jobNumberPropmpt == null )
                {
                    // Go to RSysConfig for JobNumberPropmpt
                    _jobNumberPropmpt = Get<string>( "RSysConfig", "RSysConfig", "5", "Job Number" );
                }
                // Unlike the PosConfig prompts, this label comes from RSysConfig key "5", is not
                // passed through StripApmersand, and falls back to the literal "Job Number".
                return _jobNumberPropmpt;
            }
        }
        #endregion

        #region EmailRequired
        private EmailRequired? _emailRequired;
        public EmailRequired EmailRequired
        {
            get
            {
                if( !_emailRequired.HasValue )
                {
                    // PosConfig key "218", converted to the EmailRequired enum, with NotRequired
                    // as the fallback.
                    _emailRequired = Get<EmailRequired>( "PosConfig", "PosConfig", "218", EmailRequired.NotRequired );
                }
                return _emailRequired.Value;
            }
        }
        #endregion

        #endregion


        #region OrderEntry Parameters

        #region MeasureDate

        private bool? _requireMeasureDate;
        /// <summary>
        /// Require measure date
        /// </summary>
        public bool RequireMeasureDate
        {
            get
            {
                if( !_requireMeasureDate.HasValue )
                {
                    // Read from BCOE "Order Entry", "Require Measure Date", with false as the
                    // fallback.
                    _requireMeasureDate = Get<bool>( "BCOE", "Order Entry", "Require Measure Date", false );
                }
                return _requireMeasureDate.Value;
            }
        }
        #endregion

        #region _measureDatePrompt
        private string _measureDatePrompt;
        public string MeasureDatePrompt
        {
            get
            {
                if( _measureDatePrompt == null )
                {
                    // Measure date prompt from PosConfig key "37", stripped by StripApmersand once
                    // and cached.
                    _measureDatePrompt = StripApmersand( Get<string>( "PosConfig", "PosConfig", "37", "" ) );
                }
                return _measureDatePrompt;
            }
        }
        #endregion

        #region Require Customer From File
        //Only picks the customer from customeronly file
        private bool? _requireCustomerOrder;


        /// <summary>
        /// Require Customer on Order
        /// </summary>
        public bool RequireCustomerOrder
        {
            get
            {
                if( !_requireCustomerOrder.HasValue )
                {
                    // Depends on the global DbLogon.SystemConfiguration. The "Customers from file
                    // only" setting applies only while UseSolraTec is DoNotUse.
                    if( DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.DoNotUse )
                    {
                        _requireCustomerOrder = Get<bool>( "BCOE", "Order Entry", "Customers from file only", false );
                    }
                    else
                    {
                        // With any other SolraTec mode the requirement is forced on and the
                        // setting is never read. Example: if the setting is false and SolraTec is
                        // in use, this property still returns true.
                        _requireCustomerOrder = true;
                    }

                }

                return _requireCustomerOrder.Value;
            }
        }

        /// <summary>
        /// Applies the same SolraTec rule as RequireCustomerOrder to a configuration passed in by
        /// the caller. It caches nothing, so each call reads the setting again.
        /// </summary>
        public bool GetRequireCustomerOrder( SystemConfiguration systemConfiguration )
        {
            bool retVal = false;
            if( systemConfiguration.CommonSettings.UseSolraTec == SolraTec.DoNotUse )
            {
                // Reads through the OrderEntrySettings held by the passed configuration, not
                // through this instance. The private RawCutomerOnlyFile can be called on that
                // object because it is the same class.
                retVal = systemConfiguration.OrderEntry.RawCutomerOnlyFile();
            }
            else
            {
                // When SolraTec is in use the answer is always true, as in the cached property.
                retVal = true;

            }
            return retVal;
        }

        /// <summary>
        /// Ideally should not be having such methods which serves to hide Get<bool>. For now we will keep it here to quickly resolve Solratec enabled issue with 
        /// Saving and retrieving Customer from Db. The Issue is because we have RequireCustomerOrder Properties seeing above
        /// Otherwise we need to rewritre and rebuild so many functions to get Parameter class version of Order entry in the code 
        /// which violets singleton architecture as well. 
        /// </summary>
        private bool RawCutomerOnlyFile()
        {

            // Reads the raw "Customers from file only" value without the SolraTec override. The
            // local variable shadows the field of the same name, so the _requireCustomerOrder
            // cache is left untouched.
            bool _requireCustomerOrder = Get<bool>( "BCOE", "Order Entry", "Customers from file only", false );
            return _requireCustomerOrder;
        }


        #endregion

        private bool? _requireCustomerClaim;
        /// <summary>
        /// Require Customer on Claim
        /// </summary>
        public bool RequireCustomerClaim
        {
            get
            {
                if( !_requireCustomerClaim.HasValue )
                {
                    // Claims use their own key, "CustOnlyClaims". Unlike RequireCustomerOrder, no
                    // SolraTec override applies here.
                    _requireCustomerClaim = Get<bool>( "BCOE", "Order Entry", "CustOnlyClaims", false );
                }
                return _requireCustomerClaim.Value;
            }
        }

        private bool? _requireCustomerQuote;
        /// <summary>
        /// Require Customer on Quote
        /// </summary>
        public bool RequireCustomerQuote
        {
            get
            {
                if( !_requireCustomerQuote.HasValue )
                {
                    // Quotes use "CustOnlyQuotes", again with no SolraTec override and false as
                    // the fallback.
                    _requireCustomerQuote = Get<bool>( "BCOE", "Order Entry", "CustOnlyQuotes", false );
                }
                return _requireCustomerQuote.Value;
            }
        }

        private bool? _displayOnOrderInventory;
        /// <summary>
        /// Whether to display inventory on order entry
        /// </summary>
        public bool DisplayOnOrderInventory
        {
            get
            {
                if( !_displayOnOrderInventory.HasValue )
                {
                    // A global parameter rather than an order-entry one. The fallback is true, so
                    // inventory is shown unless the entry says otherwise.
                    _displayOnOrderInventory = Get<bool>( "BCOE", "Global Parameters", "Display On Order Inventory", true );
                }
                return _displayOnOrderInventory.Value;
            }
        }

        private bool? _copyServiceNotes;
        /// <summary>
        /// Whether to copy service notes on forward
        /// </summary>
        public bool CopyServiceNotes
        {
            get
            {
                if( !_copyServiceNotes.HasValue )
                {
                    // PosConfig key "109", with false as the fallback.
                    _copyServiceNotes = Get<bool>( "PosConfig", "PosConfig", "109", false );
                }
                return _copyServiceNotes.Value;
            }
        }

        private bool? _setNewLinePrice;
        /// <summary>
        /// Whether to set new line price
        /// </summary>
        public bool SetNewLinePrice
        {
            get
            {
                if( !_setNewLinePrice.HasValue )
                {
                    // The fallback is true: a new line's price is set unless the "Set New Line
                    // Price" entry says otherwise.
                    _setNewLinePrice = Get<bool>( "BCOE", "Order Entry", "Set New Line Price", true );
                }
                return _setNewLinePrice.Value;
            }
        }

        private OrderLineStatus? _defaultLineStatus;
        /// <summary>
        /// Default line status
        /// </summary>
        public OrderLineStatus DefaultLineStatus
        {
            get
            {
                if( !_defaultLineStatus.HasValue )
                {
                    // Stored as text and converted by
                    // OrderLineStatusMethods.StringToOrderLineStatus. When the entry is unset, the
                    // fallback "N" is converted. Only the converted enum is cached, so the
                    // conversion runs once per Reset.
                    _defaultLineStatus = OrderLineStatusMethods.StringToOrderLineStatus( Get<string>( "PosConfig", "PosConfig", "45", "N" ) );
                }
                return _defaultLineStatus.Value;
            }
        }

        private bool? _createWebOrders;
        /// <summary>
        /// Whether to create web orders
        /// </summary>
        public bool CreateWebOrders
        {
            get
            {
                if( !_createWebOrders.HasValue )
                {
                    // The fallback is true, so web orders are created unless the entry is set
                    // otherwise.
                    _createWebOrders = Get<bool>( "BCOE", "Order Entry", "Create Web Orders", true );
                }
                return _createWebOrders.Value;
            }
        }
        #region PSReferralTracing
        private bool? _psReferralTracing;
        /// <summary>
        /// Create PS Referral
        /// </summary>
        public bool PSReferralTracing
        {
            get
            {
                if( !_psReferralTracing.HasValue )
                {
                    // PosConfig key "73", with the section written as "POSCONFIG" in the first
                    // argument; false is the fallback.
                    _psReferralTracing = Get<bool>( "POSCONFIG", "PosConfig", "73", false );
                }
                return _psReferralTracing.Value;
            }
        }
        #endregion

        /// <summary>
        /// Cached work-order-lines flag, backed by RSysConfig key "29.10".
        /// </summary>
        private bool? _useWorkOrderLines;
        /// <summary>
        /// Whether to use work order lines
        /// </summary>
        public bool UseWorkOrderLines
        {
            get
            {
                if( !_useWorkOrderLines.HasValue )
                {
                    _useWorkOrderLines = Get<bool>( RSYSCONFIG, RSYSCONFIG, "29.10", false );
                }
                return _useWorkOrderLines.Value;
            }
            set
            {
                // The bool is written as 1 or 0. The cache changes only when Set returns true, so
                // after a failed write the previous cached value stays; if none was loaded yet,
                // the next read goes back to the setting.
                if( Set( RSYSCONFIG, RSYSCONFIG, "29.10", value == true ? 1 : 0 ) == true )
                {
                    _useWorkOrderLines = value;
                }
            }
        }

        /// <summary>
        /// Cached store mode for order entry, held as a nullable UseCustomerStore.
        /// </summary>
        private UseCustomerStore? _useCustomerStore;
        /// <summary>
        /// Use Custom Store Mode on Order Entry
        /// </summary>
        public UseCustomerStore UseCustomerStore
        {
            get
            {
                if( !_useCustomerStore.HasValue )
                {
                    // Converted to the UseCustomerStore enum, with UseCustomerStore.DefaultStore
                    // as the fallback.
                    _useCustomerStore = Get<UseCustomerStore>( BCOE, ORDERENTRY, "Use Customer Store", UseCustomerStore.DefaultStore );
                }
                return _useCustomerStore.Value;
            }
            set
            {
                // The enum value is passed to Set as is, and the cache follows only a successful
                // write.
                if( Set( BCOE, ORDERENTRY, "Use Customer Store", value ) == true )
                {
                    _useCustomerStore = value;
                }
            }
        }

        /// <summary>
        /// Backing field for HideProductsWithNoPrice. Its name does not match the property, which
        /// matters when it is cleared in Reset.
        /// </summary>
        private bool? _hideNoPrice;
        /// <summary>
        /// Hide products which do not have a price
        /// </summary>
        public bool HideProductsWithNoPrice
        {
            get
            {
                if( !_hideNoPrice.HasValue )
                {
                    // Read from "Hide Products with no prices" under BCOE/ORDERENTRY, with false
                    // as the fallback.
                    _hideNoPrice = Get<bool>( BCOE, ORDERENTRY, "Hide Products with no prices", false );
                }
                return _hideNoPrice.Value;
            }
        }

        private bool? _maskCreditCard;
        /// <summary>
        /// Mask credit card or not
        /// </summary>
        public bool MaskCreditCard
        {
            get
            {
                if( !_maskCreditCard.HasValue )
                {
                    // Goes through GetPosConfig with a PosEqu key instead of naming the section.
                    _maskCreditCard = GetPosConfig<bool>( PosEqu.MaskCreditCard, true ); //default is true
                }
                return _maskCreditCard.Value;
            }
        }

        private bool? _allowUnreferencedLines;

        /// <summary>
        /// Whether to allow unreferenced lines
        /// </summary>
        public bool AllowUnreferencedLines
        {
            get
            {
                if( !_allowUnreferencedLines.HasValue )
                {
                    // Read with GetPosConfig and PosEqu.AllowUnrefLines, with false as the
                    // fallback.
                    _allowUnreferencedLines = GetPosConfig<bool>( PosEqu.AllowUnrefLines, false );
                }
                return _allowUnreferencedLines.Value;
            }
        }




        /// <summary>
        /// Cached margin, already scaled to a percentage by the getter.
        /// </summary>
        private double? _standardOverheadMargin;

        /// <summary>
        /// The standard overhead margin;
        /// </summary>
        public double StandardOverheadMargin
        {
            get
            {
                if( !_standardOverheadMargin.HasValue )
                {
                    // The stored value is multiplied by 100 before it is cached. Example: a stored
                    // 0.25 becomes 25.0, and an unset entry gives 0.0 × 100 = 0.0.
                    _standardOverheadMargin = Get<double>( "RSysConfig", "RSysConfig", "19.17", 0.0 ) * 100.0;
                }
                return _standardOverheadMargin.Value;
            }
        }

        /// <summary>
        /// Cached byte from RSysConfig key "19.1".
        /// </summary>
        private byte? _slmnPayType;
        public byte SlmnPayType
        {
            get
            {
                if( !_slmnPayType.HasValue )
                {
                    // default(byte), which is 0, is the fallback passed in.
                    _slmnPayType = Get<byte>( "RSysConfig", "RSysConfig", "19.1", default( byte ) );
                }
                return _slmnPayType.Value;
            }
            set
            {
                // The cache is updated first and Set's result is not checked. The nullable field
                // is passed to Set and at this point always holds the assigned value.
                _slmnPayType = value;
                Set( "RSysConfig", "RSysConfig", "19.1", _slmnPayType );
            }
        }


        private bool? _showCost;
        /// <summary>
        /// Show costs (so that currency symbols are not necessary)
        /// </summary>
        public bool ShowCost
        {
            get
            {
                if( !_showCost.HasValue )
                {
                    // Read from "Show Costs" in the bcoe "Order Entry" section, with false as the
                    // fallback.
                    _showCost = Get<bool>( "bcoe", "Order Entry", "Show Costs", false );
                }
                return _showCost.Value;
            }
        }

        #region ShowVendor

        /// <summary>
        /// Cached vendor display mode, held as a nullable VendorDisplay.
        /// </summary>
        private VendorDisplay? _showVendor;
        /// <summary>
        /// Whether to show vendor cost
        /// </summary>
        public VendorDisplay ShowVendor
        {
            get
            {
                if( !_showVendor.HasValue )
                {
                    // Every space is removed from the "Item Price Display" text before
                    // StringToEnum matches it, so a value written as separate words is compared in
                    // its joined form. VendorDisplay.Neither is the fallback passed for text that
                    // is empty or does not match.
                    _showVendor = Utilities.StringToEnum( Get<string>( "BCOE", "Global Parameters", "Item Price Display", "" ).Replace( " ", string.Empty ), VendorDisplay.Neither );
                }
                return _showVendor.Value;
            }
        }

        #endregion

        #region AutoResolveBuySellQuantity

        private bool? _autoResolveBuySellQuantity;
        /// <summary>
        /// Whether to display partcutOver or supplierplant(Buy Sell Qty) become an element of Order Entry interface
        /// </summary>
        public bool AutoResolveBuySellQuantity
        {
            get
            {
                if( !_autoResolveBuySellQuantity.HasValue )
                {
                    // Read from "Auto-Resolve Sell Qty"; false is the fallback.
                    _autoResolveBuySellQuantity = Get<bool>( "BCOE", "Order Entry", "Auto-Resolve Sell Qty", false );
                }
                return _autoResolveBuySellQuantity.Value;
            }
        }
        #endregion

        private bool? _showGrossProfit;
        /// <summary>
        /// Whether to display the Gross Profit button
        /// </summary>
        public bool ShowGrossProfit
        {
            get
            {
                if( !_showGrossProfit.HasValue )
                {
                    // Read from "Show GP Button"; false is the fallback.
                    _showGrossProfit = Get<bool>( "BCOE", "Order Entry", "Show GP Button", false );
                }
                return _showGrossProfit.Value;
            }
        }
        private bool? _requireEstimatedDeliveryDate;
        /// <summary>
        /// Whether to require estimated delivery date
        /// </summary>
        public bool RequireEstimatedDeliveryDate
        {
            get
            {
                if( !_requireEstimatedDeliveryDate.HasValue )
                {
                    // Read from "Require Est Del Date"; false is the fallback.
                    _requireEstimatedDeliveryDate = Get<bool>( "BCOE", "Order Entry", "Require Est Del Date", false );
                }
                return _requireEstimatedDeliveryDate.Value;
            }
        }

        private bool? _receiptsFromDefaultStoreOnly;
        /// <summary>
        /// Whether to look at SeqNumber only for jobs with default store
        /// </summary>
        public bool ReceiptsFromDefaultStoreOnly
        {
            get
            {
                if( !_receiptsFromDefaultStoreOnly.HasValue )
                {
                    // Stored under the key "Receipt Sequence by Store", which differs from the
                    // property name.
                    _receiptsFromDefaultStoreOnly = Get<bool>( "BCOE", "Order Entry", "Receipt Sequence by Store", false );
                }
                return _receiptsFromDefaultStoreOnly.Value;
            }
        }

        /// <summary>
        /// Cached default customer type sequence number; DefaultCustomerTypeName builds on it.
        /// </summary>
        private int? _defaultCustomerTypeSeqNum;
        /// <summary>
        /// Default job types
        /// </summary>
        public int DefaultCustomerTypeSeqNum
        {
            get
            {
                if( !_defaultCustomerTypeSeqNum.HasValue )
                {
                    // Read through GetPosConfig with PosEqu.JobTypeDefault, with 0 as the
                    // fallback.
                    _defaultCustomerTypeSeqNum = GetPosConfig<int>( PosEqu.JobTypeDefault, 0 );
                }
                return _defaultCustomerTypeSeqNum.Value;
            }
        }

        private string _defaultCustomerTypeName;
        /// <summary>
        /// Default job types full name
        /// </summary>
        public string DefaultCustomerTypeName
        {
            get
            {
                if( _defaultCustomerTypeName == null )
                {
                    // Reading DefaultCustomerTypeSeqNum here loads and caches that property too if
                    // needed. The name is then looked up from the resulting number and cached, so
                    // both stay consistent until Reset.
                    _defaultCustomerTypeName = JobType.GetCustomerTypeFullName( DefaultCustomerTypeSeqNum );
                }

                return _defaultCustomerTypeName;
            }
        }

        private bool? _useStoreNameOnPrintouts;
        /// <summary>
        /// Use Store Name on Invoice, Pickup Ticket, Bill of Material
        /// </summary>
        public bool UseStoreNameOnPrintouts
        {
            get
            {
                if( !_useStoreNameOnPrintouts.HasValue )
                {
                    // RSysConfig key "18.7", with false as the fallback.
                    _useStoreNameOnPrintouts = Get<bool>( "RSysConfig", "RSysConfig", "18.7", false );
                }
                return _useStoreNameOnPrintouts.Value;
            }
        }

        private bool? _colorCrossOver;
        /// <summary>
        /// Color Cross Over
        /// </summary>
        public bool ColorCrossOver
        {
            get
            {
                if( !_colorCrossOver.HasValue )
                {
                    // PosConfig key "108", with false as the fallback.
                    _colorCrossOver = Get<bool>( "PosConfig", "PosConfig", "108", false );
                }
                return _colorCrossOver.Value;
            }
        }

        private bool? _editCost;

        /// <summary>
        /// Allow user to edit cost
        /// </summary>
        public bool EditCost
        {
            get
            {
                if( !_editCost.HasValue )
                {
                    // Read from "Edit Cost" in BCOE "Order Entry"; false is the fallback.
                    _editCost = Get<bool>( "BCOE", "Order Entry", "Edit Cost", false );
                }
                return _editCost.Value;
            }
        }

        private bool? _restrictWorkOrderArea;
        /// <summary>
        /// Restrict Work Order Area
        /// </summary>
        public bool RestrictWorkOrderArea
        {
            get
            {
                if( !_restrictWorkOrderArea.HasValue )
                {
                    // PosConfig key "77", with false as the fallback.
                    _restrictWorkOrderArea = Get<bool>( "PosConfig", "PosConfig", "77", false );
                }
                return _restrictWorkOrderArea.Value;
            }
        }

        #region _estimatedDeliveryPrompt

        private string _estimatedDeliveryPrompt;
        public string EstimatedDeliveryPrompt
        {
            get
            {
                if( _estimatedDeliveryPrompt == null )
                {
                    // Estimated delivery prompt from PosConfig key "38", stripped once by
                    // StripApmersand and cached.
                    _estimatedDeliveryPrompt = StripApmersand( Get<string>( "PosConfig", "PosConfig", "38", "" ) );
                }
                return _estimatedDeliveryPrompt;
            }
        }
        #endregion

        /// <summary>
        /// Backing field for DefaultOrderLineQuantity. Its name differs from the property.
        /// </summary>
        private int? _orderLineDefaultQuantity;
        public int DefaultOrderLineQuantity
        {
            get
            {
                if( !_orderLineDefaultQuantity.HasValue )
                {
                    // "Item Quantity" under BCOE "Order Entry". The fallback is 1, so new lines
                    // start with a quantity of one when the entry is unset.
                    _orderLineDefaultQuantity = Get<int>( "BCOE", "Order Entry", "Item Quantity", 1 );
                }
                return _orderLineDefaultQuantity.Value;
            }
        }

        private bool? _genPoProductLinesOnly;
        /// <summary>
        /// GenPoProductLinesOnly
        /// </summary>
        public bool GenPoProductLinesOnly
        {
            get
            {
                if( !_genPoProductLinesOnly.HasValue )
                {
                    // Uses the section name "ORDER ENTRY" in upper case, with the key "PO from
                    // Products".
                    _genPoProductLinesOnly = Get<bool>( "BCOE", "ORDER ENTRY", "PO from Products", false );
                }
                return _genPoProductLinesOnly.Value;
            }
        }

        /// <summary>
        /// Cached overhead margin base, held as a nullable OverheadMarginBase.
        /// </summary>
        private OverheadMarginBase? _overheadSetup;
        /// <summary>
        /// OverheadSetup
        /// </summary>
        public OverheadMarginBase OverheadSetup
        {
            get
            {
                if( !_overheadSetup.HasValue )
                {
                    // RSysConfig key "29.17" is read as text and converted by
                    // OverheadMarginBaseHelper.GetOverheadMarginType. The fallback "M" is what
                    // gets converted when the entry is unset.
                    _overheadSetup = OverheadMarginBaseHelper.GetOverheadMarginType( Get<string>( "RSysConfig", "RSysConfig", "29.17", "M" ) );
                }
                return _overheadSetup.Value;
            }
        }

        private bool? _editSpecialCost;
        /// <summary>
        ///EditSpecialCost
        /// </summary>
        public bool EditSpecialCost
        {
            get
            {
                if( !_editSpecialCost.HasValue )
                {
                    // Key "AllowSpecialCostEdit" under "ORDER ENTRY"; false is the fallback.
                    _editSpecialCost = Get<bool>( "BCOE", "ORDER ENTRY", "AllowSpecialCostEdit", false );
                }
                return _editSpecialCost.Value;
            }
        }


        #region _displaySupplierForUnreferencedLines
        private bool? _displaySupplierForUnreferencedLines;
        /// <summary>
        /// Display supplier if Unreferenced lines exists
        /// </summary>
        public bool DisplaySupplierForUnreferencedLines
        {
            get
            {
                if( !_displaySupplierForUnreferencedLines.HasValue )
                {
                    // Key "Show Unref Supplier"; false is the fallback.
                    _displaySupplierForUnreferencedLines = Get<bool>( "BCOE", "ORDER ENTRY", "Show Unref Supplier", false );
                }
                return _displaySupplierForUnreferencedLines.Value;
            }
        }
        #endregion

        #region DisplayRollProductsSupplier
        private bool? _displayRollProductsSupplier;
        /// <summary>
        /// Display supplier for roll products
        /// </summary>
        public bool DisplayRollProductsSupplier
        {
            get
            {
                if( !_displayRollProductsSupplier.HasValue )
                {
                    // A global parameter, "Roll Products Supplier", with false as the fallback.
                    _displayRollProductsSupplier = Get<bool>( "BCOE", "Global Parameters", "Roll Products Supplier", false);
                }
                return _displayRollProductsSupplier.Value;
            }
        }
        #endregion

        private bool? _supplierFromSupplierFile;
        /// <summary>
        /// Require Supplier to be selected from the Supplier file
        /// </summary>
        public bool SupplierFromSupplierFile
        {
            get
            {
                if( !_supplierFromSupplierFile.HasValue )
                {
                    // Key "Supplier Select" under "ORDER ENTRY"; false is the fallback.
                    _supplierFromSupplierFile = Get<bool>( "BCOE", "ORDER ENTRY", "Supplier Select", false );
                }
                return _supplierFromSupplierFile.Value;
            }
        }

        private bool? _defaultTaxInclusiveOrderEntry;
        /// <summary>
        /// DefaultTaxInclusiveOrderEntry
        /// </summary>
        public bool DefaultTaxInclusiveOrderEntry
        {
            get
            {
                if( !_defaultTaxInclusiveOrderEntry.HasValue )
                {
                    // PosConfig key "215", the same key number IsGSTIncluded reads from POSCONFIG.
                    // The two properties keep separate caches.
                    _defaultTaxInclusiveOrderEntry = Get<bool>( "PosConfig", "PosConfig", "215", false );
                }
                return _defaultTaxInclusiveOrderEntry.Value;
            }
        }

        private bool? _automaticallyPostEstimatedDeliveryDate;
        /// <summary>
        /// AutomaticallyPostEstimatedDeliveryDate
        /// </summary>
        public bool AutomaticallyPostEstimatedDeliveryDate
        {
            get
            {
                if( !_automaticallyPostEstimatedDeliveryDate.HasValue )
                {
                    // PosConfig key "93", with false as the fallback.
                    _automaticallyPostEstimatedDeliveryDate = Get<bool>( "PosConfig", "PosConfig", "93", false );
                }
                return _automaticallyPostEstimatedDeliveryDate.Value;
            }
        }

        private bool? _computerGeneratedInvoiceQuoteNumbersOnly;
        /// <summary>
        /// ComputerGeneratedInvoiceQuoteNumbersOnly
        /// </summary>
        public bool ComputerGeneratedInvoiceQuoteNumbersOnly
        {
            get
            {
                if( !_computerGeneratedInvoiceQuoteNumbersOnly.HasValue )
                {
                    // The escaped quotes are part of the key, so the entry is literally named with
                    // CG in double quotes.
                    _computerGeneratedInvoiceQuoteNumbersOnly = Get<bool>( "BCOE", "Global Parameters", "\"CG\" Invoices Only", false );
                }
                return _computerGeneratedInvoiceQuoteNumbersOnly.Value;
            }
        }

        private int? _defaultPriceLevel;
        /// <summary>
        /// DefaultPriceLevel
        /// </summary>
        public int DefaultPriceLevel
        {
            get
            {
                if( !_defaultPriceLevel.HasValue )
                {
                    // Global parameter "Default Price", with 1 as the fallback level.
                    _defaultPriceLevel = Get<int>( "BCOE", "Global Parameters", "Default Price", 1 );
                }
                return _defaultPriceLevel.Value;
            }
        }


        #region _priceCodeArray
        /// <summary>
        /// Cached price code string, always padded to at least twelve characters.
        /// </summary>
        private string _priceArray;
        /// <summary>
        /// Array of price code
        /// </summary>
        public string PriceArray
        {
            get
            {
                if( _priceArray == null )
                {
                    // PadRight pads with '0' up to twelve characters and never truncates. Example:
                    // "123" becomes "123000000000", an unset entry becomes twelve zeros, and a
                    // fifteen-character value is returned unchanged.
                    _priceArray = Get<string>( "BCOE", "Global Parameters", "PriceArray", "" ).PadRight( 12, '0' );
                }
                return _priceArray;
            }
        }
        #endregion


        #region Global parameters

        private bool? _combinecosts;
        /// <summary>
        /// Combine production lines from work order lines
        /// </summary>
        public bool CombineCosts
        {
            get
            {
                if( !_combinecosts.HasValue )
                {
                    // Read from "Combine Costs" under BCOE "Order Entry"; false is the fallback.
                    _combinecosts = Get<bool>( "BCOE", "Order Entry", "Combine Costs", false );
                }
                return _combinecosts.Value;
            }
        }

        private bool? _showlinegp;
        /// <summary>
        /// Show gross profit column
        /// </summary>
        public bool ShowLineGP
        {
            get
            {
                if( !_showlinegp.HasValue )
                {
                    // The key includes the percent sign: "Show Line GP%".
                    _showlinegp = Get<bool>( "BCOE", "Order Entry", "Show Line GP%", false );
                }
                return _showlinegp.Value;
            }
        }

        private bool? _showsupplier;
        /// <summary>
        /// Show Supplier In Inventory Icon
        /// </summary>
        public bool ShowSupplier
        {
            get
            {
                if( !_showsupplier.HasValue )
                {
                    // Global parameter "Show Supplier In Inventory", with false as the fallback.
                    _showsupplier = Get<bool>( "BCOE", "Global Parameters", "Show Supplier In Inventory", false );
                }
                return _showsupplier.Value;
            }
        }

        private byte? _itemManfDesc;
        /// <summary>
        /// Source of line's description
        /// </summary>
        public byte ItemManfDesc
        {
            get
            {
                if( !_itemManfDesc.HasValue )
                {
                    // Read as a byte from the global parameter "Item Manf Desc". default(byte),
                    // which is 0, is the fallback.
                    _itemManfDesc = Get<byte>( "BCOE", "Global Parameters", "Item Manf Desc", default( byte ) );
                }
                return _itemManfDesc.Value;
            }
        }

        private bool? _integrateProviderEarnings;
        /// <summary>
        /// IntegrateProviderEarnings
        /// </summary>
        public bool IntegrateProviderEarnings
        {
            get
            {
                if( !_integrateProviderEarnings.HasValue )
                {
                    // RSysConfig key "27.2", with false as the fallback.
                    _integrateProviderEarnings = Get<bool>( "RSysConfig", "RSysConfig", "27.2", false );
                }
                return _integrateProviderEarnings.Value;
            }
        }
        #endregion

        #region Stores

        /// <summary>
        /// Order entry stores visible to this user
        /// </summary>
        public bool OrderEntryStoreVisibleToUser( int inStore )
        {
            // Reading StoreUse below builds the store list on first use, so this check can trigger
            // the Store table query.
            bool retVal = false;
            foreach( Zenlavo.Model.Types.StoreUse item in StoreUse )
            {
                // StoreUse holds at most one entry per store number, since it is built from a
                // dictionary keyed by store. The break therefore ends the loop at the only
                // possible match.
                if( item.Store == inStore )
                {
                    if( item.OrderStore == true )
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            // Returns false both for a store that is not in StoreUse and for one whose OrderStore
            // flag is not set.
            return retVal;
        }

        /// <summary>
        /// Gets the stores that this user can access in order entry
        /// </summary>
        public List<int> OrderEntryStoresVisibleToUser()
        {
            // Collects the store numbers whose OrderStore flag is true. If the "Order Stores"
            // entry is blank, this is every store found in the Store table.
            List<int> retVal = new List<int>();
            foreach( Zenlavo.Model.Types.StoreUse item in StoreUse )
            {
                if( item.OrderStore == true )
                {
                    retVal.Add( item.Store );
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the stores that this user can access in inventory
        /// </summary>
        public List<int> InventoryStoresVisibleToUser()
        {
            List<int> retVal = new List<int>();
            foreach( Zenlavo.Model.Types.StoreUse item in StoreUse )
            {
                // Any inventory flag other than None counts as visible. When the "Inventory
                // Stores" entry is blank, every store gets Assign and so qualifies.
                if( item.InventoryStore != Zenlavo.Model.Flags.UsedByInventory.None )
                {
                    retVal.Add( item.Store );
                }
            }

            return retVal;
        }

        /// <summary>
        /// Inventory stores visible to this user
        /// </summary>
        public bool InventoryStoreVisibleToUser( int inStore )
        {
            // Same lookup as OrderEntryStoreVisibleToUser, but tests the inventory flag instead of
            // OrderStore.
            bool retVal = false;
            foreach( Zenlavo.Model.Types.StoreUse item in StoreUse )
            {
                if( item.Store == inStore )
                {
                    if( item.InventoryStore != Zenlavo.Model.Flags.UsedByInventory.None )
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the StoreUse for the specific store
        /// </summary>
        public Zenlavo.Model.Types.StoreUse GetStoreUse( int inStore )
        {
            // Returns null when the store number is not in StoreUse, so callers must handle a
            // missing store.
            Zenlavo.Model.Types.StoreUse retVal = null;
            foreach( Zenlavo.Model.Types.StoreUse item in StoreUse )
            {
                if( item.Store == inStore )
                {
                    retVal = item;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Cached merge of the Store table with the Order, Product and Inventory Stores settings;
        /// null until StoreUse is first read.
        /// </summary>
        private List<Zenlavo.Model.Types.StoreUse> _storeUse;
        /// <summary>
        /// List of user visible stores
        /// </summary>
        public List<Zenlavo.Model.Types.StoreUse> StoreUse
        {
            get
            {
                if( _storeUse == null )
                {
                    int store;
                    Zenlavo.Model.Types.StoreUse newStoreUse;
                    // The dictionary keyed by store number keeps one StoreUse per store while the
                    // four sources are merged in turn.
                    Dictionary<int, Zenlavo.Model.Types.StoreUse> dict = new Dictionary<int, Zenlavo.Model.Types.StoreUse>();
                    using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                    {
                        #region Get default (All stores)
                        // Selects every store row, inactive ones included, unlike the
                        // default-store lookups that filter on Inactive.
                        sqlCommand.CommandText = "SELECT [STORE] FROM [dbo].[Store] WITH(NOLOCK)";
                        using( SqlDataReader sqlReader = sqlCommand.ExecuteReader() )
                        {
                            while( sqlReader.Read() )
                            {
                                newStoreUse = new Zenlavo.Model.Types.StoreUse( sqlReader.GetInt32( 0 ) );
                                // Guards against a store number that appears twice in the result,
                                // which would otherwise make Dictionary.Add throw.
                                if( dict.ContainsKey( newStoreUse.Store ) == false )
                                {
                                    dict.Add( newStoreUse.Store, newStoreUse );
                                }
                            }
                        }
                        #endregion
                    }

                    #region OrderStores
                    // The "Order Stores" setting decides which stores get the OrderStore flag.
                    string orderStores = Get<string>( "BCOE", "Order Entry", "Order Stores", "" );
                    // A blank or whitespace-only entry means no restriction: every store already
                    // in the dictionary is marked as an order store.
                    if( string.IsNullOrWhiteSpace( orderStores ) == true )
                    {
                        foreach( KeyValuePair<int, Zenlavo.Model.Types.StoreUse> item in dict )
                        {
                            item.Value.OrderStore = true;
                        }
                    }
                    else
                    {
                        // Each piece returned by StringHelper.Split for width 8 is read
                        // positionally. Its first seven characters are the store number, so a
                        // piece shorter than seven characters would make Substring throw.
                        foreach( string item in StringHelper.Split( orderStores, 8 ) )
                        {
                            // -1 is passed as the fallback for ConvertType, so a piece whose
                            // number does not convert gets -1 and is skipped by the check below.
                            store = item.Substring( 0, 7 ).ConvertType<int>( -1 );
                            if( store >= 0 )
                            {
                                // A store named in the setting but absent from the Store table is
                                // still added, with only OrderStore set on the new entry.
                                if( dict.ContainsKey( store ) == false )
                                {
                                    newStoreUse = new Zenlavo.Model.Types.StoreUse( store );
                                    newStoreUse.OrderStore = true;
                                    dict.Add( newStoreUse.Store, newStoreUse );
                                }
                                else
                                {
                                    // An existing entry is only flagged, so any duplicate store
                                    // number in the setting just sets the same flag again.
                                    dict[store].OrderStore = true;
                                }
                            }
                        }
                    }
                    #endregion

                    #region ProductStores
                    // The "Product Stores" setting assigns a UsedByProducts flag per store, read
                    // from the eighth character of each piece.
                    string productStores = Get<string>( "BCOE", "Order Entry", "Product Stores", "" );
                    if( string.IsNullOrWhiteSpace( productStores ) == true )
                    {
                        // A blank entry gives every known store UsedByProducts.Assign.
                        foreach( KeyValuePair<int, Zenlavo.Model.Types.StoreUse> item in dict )
                        {
                            item.Value.ProductStore = Zenlavo.Model.Flags.UsedByProducts.Assign;
                        }
                    }
                    else
                    {
                        int value;
                        foreach( string item in StringHelper.Split( productStores, 8 ) )
                        {
                            store = item.Substring( 0, 7 ).ConvertType<int>( -1 );
                            // The eighth character is the flag digit. Example: if the first seven
                            // characters convert to 12 and the eighth is "1", store 12 gets
                            // (UsedByProducts)1.
                            value = item.Substring( 7, 1 ).ConvertType<int>( -1 );
                            // Both parts must convert. A piece with a bad store number or a bad
                            // flag digit changes nothing.
                            if( store >= 0 && value >= 0 )
                            {
                                if( dict.ContainsKey( store ) == false )
                                {
                                    newStoreUse = new Zenlavo.Model.Types.StoreUse( store );
                                    // The digit is cast straight to the enum. A C# enum cast does
                                    // not check that the number names a defined member.
                                    newStoreUse.ProductStore = ( Zenlavo.Model.Flags.UsedByProducts )value;
                                    dict.Add( newStoreUse.Store, newStoreUse );
                                }
                                else
                                {
                                    dict[store].ProductStore = ( Zenlavo.Model.Flags.UsedByProducts )value;
                                }
                            }
                        }
                    }
                    #endregion

                    #region InventoryStores
                    // "Inventory Stores" uses the same seven-plus-one layout as Product Stores,
                    // but sets UsedByInventory flags.
                    string inventoryStores = Get<string>( "BCOE", "Order Entry", "Inventory Stores", "" );
                    if( string.IsNullOrWhiteSpace( inventoryStores ) == true )
                    {
                        foreach( KeyValuePair<int, Zenlavo.Model.Types.StoreUse> item in dict )
                        {
                            // A blank entry gives every store UsedByInventory.Assign, which the
                            // visibility methods treat as visible because it is not None.
                            item.Value.InventoryStore = Zenlavo.Model.Flags.UsedByInventory.Assign;
                        }
                    }
                    else
                    {
                        int value;
                        foreach( string item in StringHelper.Split( inventoryStores, 8 ) )
                        {
                            store = item.Substring( 0, 7 ).ConvertType<int>( -1 );
                            // Each piece must have at least eight characters for this Substring to
                            // succeed.
                            value = item.Substring( 7, 1 ).ConvertType<int>( -1 );
                            if( store >= 0 && value >= 0 )
                            {
                                if( dict.ContainsKey( store ) == false )
                                {
                                    newStoreUse = new Zenlavo.Model.Types.StoreUse( store );
                                    newStoreUse.InventoryStore = ( Zenlavo.Model.Flags.UsedByInventory )value;
                                    dict.Add( newStoreUse.Store, newStoreUse );
                                }
                                else
                                {
                                    // A later piece for the same store overwrites the flag set by
                                    // an earlier one, so the last occurrence wins.
                                    dict[store].InventoryStore = ( Zenlavo.Model.Flags.UsedByInventory )value;
                                }
                            }
                        }
                    }
                    #endregion

                    // The list is built only after all three settings are merged. A partly built
                    // list is never cached, because _storeUse stays null until this point.
                    _storeUse = new List<Zenlavo.Model.Types.StoreUse>();
                    foreach( KeyValuePair<int, Zenlavo.Model.Types.StoreUse> item in dict )
                    {
                        _storeUse.Add( item.Value );
                    }
                }
                return _storeUse;
            }
        }

        private Dictionary<int, Zenlavo.Model.Types.StoreInfo> _storeInfo;
        /// <summary>
        /// Gets a dictionary containing the store information by store number
        /// </summary>
        public Dictionary<int, Zenlavo.Model.Types.StoreInfo> StoreInfo
        {
            get
            {
                if( _storeInfo == null )
                {
                    // GetStores is called once. The resulting dictionary is shared by
                    // DefaultStoreInfo and is kept until Reset.
                    _storeInfo = Zenlavo.Model.Types.StoreInfo.GetStores();
                }
                return _storeInfo;
            }
        }
#endregion


        #region AllowBillQuantity

        private bool? _allowBillQty;
        /// <summary>
        /// Allow Bill Quantity
        /// </summary>
        public bool AllowBillQuantity
        {
            get
            {
                if( !_allowBillQty.HasValue )
                {
                    // RSysConfig key "29.27", with false as the fallback.
                    _allowBillQty = Get<bool>( "RSysConfig", "RSysConfig", "29.27", false );
                }
                return _allowBillQty.Value;
            }
        }
        #endregion

        #region LockSalesRep / LockTaxStatus

        private bool? _lockSalesRep;
        /// <summary>
        /// LockSalesRep
        /// </summary>
        public bool LockSalesRep
        {
            get
            {
                if( !_lockSalesRep.HasValue )
                {
                    // Read through GetPosConfig with PosEqu.LockSalesRep, with false as the
                    // fallback.
                    _lockSalesRep = GetPosConfig<bool>( PosEqu.LockSalesRep, false );
                }
                return _lockSalesRep.Value;
            }
        }

        private bool? _lockTaxStatus;
        /// <summary>
        /// LockTaxStatus
        /// </summary>
        public bool LockTaxStatus
        {
            get
            {
                if( !_lockTaxStatus.HasValue )
                {
                    // Read through GetPosConfig with PosEqu.LockTaxStatus, with false as the
                    // fallback.
                    _lockTaxStatus = GetPosConfig<bool>( PosEqu.LockTaxStatus, false );
                }
                return _lockTaxStatus.Value;
            }
        }
        #endregion

        #region Lock Sold-To Settings

        private LockSoldTo? _lockSoldTo;
        /// <summary>
        /// Lock Sold-to
        /// </summary>
        public LockSoldTo LockSoldTo
        {
            get
            {
                if( !this._lockSoldTo.HasValue )
                {
                    // "Lock Sold-To" is converted to the LockSoldTo enum, with NoLock as the
                    // fallback.
                    this._lockSoldTo = this.Get<LockSoldTo>( BCOE, ORDERENTRY, "Lock Sold-To", LockSoldTo.NoLock );
                }
                return this._lockSoldTo.Value;
            }
            set
            {
                // The enum goes to Set, and the cache follows only when Set returns true.
                if( this.Set( BCOE, ORDERENTRY, "Lock Sold-To", value ) == true )
                {
                    this._lockSoldTo = value;
                }
            }
        }
        #endregion

        #region AutomaticCreditCheck

        private bool? _automaticCreditCheck;
        /// <summary>
        /// Automatic Credit Check
        /// </summary>
        public bool AutomaticCreditCheck
        {
            get
            {
                if( !_automaticCreditCheck.HasValue )
                {
                    // RSysConfig key "4.3", with false as the fallback.
                    _automaticCreditCheck = Get<bool>( RSYSCONFIG, RSYSCONFIG, "4.3", false );
                }
                return _automaticCreditCheck.Value;
            }
            set
            {
                // The cache is updated only after a successful write, so a failed Set leaves the
                // previous value visible.
                if( Set( RSYSCONFIG, RSYSCONFIG, "4.3", value ) == true )
                {
                    _automaticCreditCheck = value;
                }
            }
        }
        #endregion

        #region JobCostingAndPickingTicketWithCreditLimitNotReached
        private bool? _jobCostingAndPickingTicketWithCreditLimitNotReached;
        /// <summary>
        /// JobCostingAndPickingTicketWithCreditLimitNotReached
        /// </summary>
        public bool JobCostingAndPickingTicketWithCreditLimitNotReached
        {
            get
            {
                if( !_jobCostingAndPickingTicketWithCreditLimitNotReached.HasValue )
                {
                    // Backed by PosEqu.OverrideJCPartPay, a different key from the JobCostPartPay
                    // entry that JobCostingAndPickingTicketWithBalance uses; read-only here.
                    _jobCostingAndPickingTicketWithCreditLimitNotReached = GetPosConfig<bool>( PosEqu.OverrideJCPartPay, false );
                }
                return _jobCostingAndPickingTicketWithCreditLimitNotReached.Value;
            }
        }
        #endregion

        #region JobCostingAndPickingTicketWithBalance
        private bool? _jobCostingAndPickingTicketWithBalance;
        /// <summary>
        /// JobCostingAndPickingTicketWithBalance
        /// </summary>
        public bool JobCostingAndPickingTicketWithBalance
        {
            get
            {
                if( !_jobCostingAndPickingTicketWithBalance.HasValue )
                {
                    // Read through GetPosConfig with PosEqu.JobCostPartPay.
                    _jobCostingAndPickingTicketWithBalance = GetPosConfig<bool>( PosEqu.JobCostPartPay, false );
                }
                return _jobCostingAndPickingTicketWithBalance.Value;
            }
            set
            {
                // Written with SetPosConfig under the same PosEqu key the getter reads, so a
                // successful write and the cached value agree.
                if( SetPosConfig( PosEqu.JobCostPartPay, value ) == true )
                {
                    _jobCostingAndPickingTicketWithBalance = value;
                }
            }
        }
        #endregion

        #region JobCostNotCostedInventory

        private bool? _jobCostNotCostedInventory;
        /// <summary>
        /// if uncosted inventory can be used for costing an order, for non order stocking vendor,  or override all order verification
        /// </summary>
        public bool JobCostNotCostedInventory
        {
            get
            {
                if( !_jobCostNotCostedInventory.HasValue )
                {
                    // RSysConfig key "29.25", with false as the fallback.
                    _jobCostNotCostedInventory = Get<bool>( RSYSCONFIG, RSYSCONFIG, "29.25", false );
                }
                return _jobCostNotCostedInventory.Value;
            }
        }
        #endregion

        #region CreditCheckAtJobCosting

        private bool? _creditCheckAtJobCosting;
        /// <summary>
        /// Credit Check at Job Costing
        /// </summary>
        public bool CreditCheckAtJobCosting
        {
            get
            {
                if( !_creditCheckAtJobCosting.HasValue )
                {
                    // Read through GetPosConfig with PosEqu.JobCostCredChk, with false as the
                    // fallback.
                    _creditCheckAtJobCosting = GetPosConfig<bool>( PosEqu.JobCostCredChk, false );
                }
                return _creditCheckAtJobCosting.Value;
            }
        }
        #endregion

        #region CreditLimitOverride

        private bool? _creditLimitOverride;
        /// <summary>
        /// Credit Limit Override Function
        /// This is the job costing form's control.  This control when checked allows the user to override
        /// an existing Credit Limit.  If the user checks this box the user may job cost this order; similar
        /// to when a user can select 'Job Cost Acct on Invoice' in On The Go.  This function is dependent
        /// upon the Automatic Credit Check function.
        /// </summary>
        public bool CreditLimitOverride
        {
            get
            {
                if( !_creditLimitOverride.HasValue )
                {
                    // RSysConfig key "29.29", with false as the fallback; read-only.
                    _creditLimitOverride = Get<bool>( RSYSCONFIG, RSYSCONFIG, "29.29", false );
                }
                return _creditLimitOverride.Value;
            }
        }
        #endregion

        #region CreditCheckDeliveredOnly

        private bool? _creditCheckDeliveredOnly;
        /// <summary>
        /// Credit Check Delivered Only
        /// </summary>
        public bool CreditCheckDeliveredOnly
        {
            get
            {
                if( !_creditCheckDeliveredOnly.HasValue )
                {
                    // RSysConfig key "4.2", next to the "4.3" entry behind AutomaticCreditCheck.
                    _creditCheckDeliveredOnly = Get<bool>( RSYSCONFIG, RSYSCONFIG, "4.2", false );
                }
                return _creditCheckDeliveredOnly.Value;
            }
        }
        #endregion

        #region PickingTicketCreditCheck

        private bool? _pickingTicketCreditCheck;
        /// <summary>
        /// PickingTicketCreditCheck
        /// </summary>
        public bool PickingTicketCreditCheck
        {
            get
            {
                if( !_pickingTicketCreditCheck.HasValue )
                {
                    // Read through GetPosConfig with PosEqu.PickTktCredChk, with false as the
                    // fallback.
                    _pickingTicketCreditCheck = GetPosConfig<bool>( PosEqu.PickTktCredChk, false );
                }
                return _pickingTicketCreditCheck.Value;
            }
        }
        #endregion

        #region RestrictPickingTicket

        private bool? _restrictPickingTicketPrinting;
        /// <summary>
        /// RestrictPickingTicketPrinting
        /// restict picking ticket printing operation for all users except administrators to prevent too many picking tickets printing simultaneously
        /// </summary>
        public bool RestrictPickingTicketPrinting
        {
            get
            {
                if( !_restrictPickingTicketPrinting.HasValue )
                {
                    // Read from "Restrict Picking Ticket Printing" under BCOE/ORDERENTRY; false is
                    // the fallback.
                    _restrictPickingTicketPrinting = Get<bool>( BCOE, ORDERENTRY, "Restrict Picking Ticket Printing", false );
                }
                return _restrictPickingTicketPrinting.Value;
            }
        }
        #endregion

        #region DefaultCreditLimit

        private double? _defaultCreditLimit;
        /// <summary>
        /// Default Credit Limit
        /// </summary>
        public double DefaultCreditLimit
        {
            get
            {
                if( !_defaultCreditLimit.HasValue )
                {
                    // The int literal 0 is passed as the fallback and read as a double, so an
                    // unset entry gives 0.0.
                    _defaultCreditLimit = Get<double>( BCOE, ORDERENTRY, "Default Credit Limit", 0 );
                }
                return _defaultCreditLimit.Value;
            }
        }
        #endregion

        #region SalesTaxByStore

        private bool? _salesTaxByStore;
        /// <summary>
        /// Sales Tax By Store
        /// </summary>
        public bool SalesTaxByStore
        {
            get
            {
                if( !_salesTaxByStore.HasValue )
                {
                    // Country takes priority: for the United Kingdom the value is false and the
                    // PosConfig entry is never read.
                    if( DbLogon.SystemConfiguration.CommonSettings.CountryCode == Zenlavo.Model.Flags.Country.UnitedKingdom )
                    {
                        _salesTaxByStore = false;
                    }
                    else
                    {
                        // Every other country uses the PosEqu.SalesTaxByStore entry, with false as
                        // the fallback.
                        _salesTaxByStore = this.GetPosConfig<bool>( PosEqu.SalesTaxByStore, false );
                    }
                }
                return _salesTaxByStore.Value;
            }
            set
            {
                // Sets only the cache. Nothing is written to configuration, so the value lasts
                // until the next Reset.
                _salesTaxByStore = value;
            }
        }


         /// <summary>
         /// Same country rule as SalesTaxByStore, but the country comes from the passed
         /// configuration while the PosConfig value is read through this instance. Nothing is
         /// cached.
         /// </summary>
         public bool LegacySalesTaxByStoreForUserParameters( SystemConfiguration systemConfiguration )
        {
            bool retVal = false;
            if( systemConfiguration.CommonSettings.CountryCode == Zenlavo.Model.Flags.Country.UnitedKingdom )
            {
                // The United Kingdom branch returns false without reading configuration.
                retVal = false;
            }
            else
            {
                retVal = this.GetPosConfig<bool>( PosEqu.SalesTaxByStore, false );
            }

            return retVal;
        }

        #endregion

        #region StoreByNumber

        private bool? _storeByNumber;
        /// <summary>
        /// Whether to use store name instead of numbers in picking transfer tables
        /// </summary>
        public bool StoreByNumber
        {
            get
            {
                if( !_storeByNumber.HasValue )
                {
                    // RSysConfig key "29.40", with false as the fallback.
                    _storeByNumber = Get<bool>( RSYSCONFIG, RSYSCONFIG, "29.40", false );
                }
                return _storeByNumber.Value;
            }
            set
            {
                // The cache is updated before Set, and Set's result is ignored.
                _storeByNumber = value;
                Set( RSYSCONFIG, RSYSCONFIG, "29.40", _storeByNumber.Value );
            }
        }

        #endregion

        #region ProductsStoreDefaultsToOrderStore

        private bool? _productsStoreDefaultsToOrderStore;
        /// <summary>
        /// Whether products default to store
        /// </summary>
        public bool ProductsStoreDefaultsToOrderStore
        {
            get
            {
                if( !_productsStoreDefaultsToOrderStore.HasValue )
                {
                    // The key is written in upper case: "SELECT STORE SPECIFIC PRODUCT".
                    _productsStoreDefaultsToOrderStore = Get<bool>( BCOE, ORDERENTRY, "SELECT STORE SPECIFIC PRODUCT", false );
                }
                return _productsStoreDefaultsToOrderStore.Value;
            }
        }

        #endregion

        private int? _soldToCriteria;
        /// <summary>
        /// Whether specific person like General contractor ,Roofer, Architect.. have to be chosen before AddButton action enabled
        /// </summary>
        public int SoldToCriteria
        {
            get
            {
                if( !_soldToCriteria.HasValue )
                {
                    // Read as an int from the PosEqu.SoldToCriteria entry, with 1 as the fallback.
                    _soldToCriteria = Get<int>( POSCONFIG, POSCONFIG, PosEqu.SoldToCriteria, 1 );
                }
                return _soldToCriteria.Value;
            }
        }

        #region LevelOneDiscountCodes

        /// <summary>
        /// Cached list of two-character product codes cut from one setting string.
        /// </summary>
        private List<string> _levelOneDiscountCodes;
        /// <summary>
        /// Product codes for the level one discount
        /// </summary>
        public List<string> LevelOneDiscountCodes
        {
            get
            {
                if( _levelOneDiscountCodes == null )
                {
                    _levelOneDiscountCodes = new List<string>();
                    string allProductCodes = Get<string>( POSCONFIG, POSCONFIG, PosEqu.PS_Level1DiscProducts, "" );

                    // count tracks the position inside the current pair. When it reaches 3, the
                    // finished pair is stored before the next character starts a new one.
                    byte count = 1;
                    string code = "";
                    // Example: "ABCDE" gives "AB", then "CD", and ends with "E" pending. "ABCD"
                    // ends with "CD" pending.
                    foreach( char item in allProductCodes )
                    {
                        if( count == 3 )
                        {
                            _levelOneDiscountCodes.Add( code );
                            code = "";
                            count = 1;
                        }
                        code = code + item.ToString();
                        count++;
                    }
                    // A pending pair is added only if it has two characters, so an odd trailing
                    // character is dropped. An empty setting gives an empty list.
                    if( code.Length == 2 )
                    {
                        _levelOneDiscountCodes.Add( code );
                    }
                }
                return _levelOneDiscountCodes;
            }
        }
        #endregion

        #region PSMemberLevelOneDisc

        private double? _psMemberLevelOneDisc;
        /// <summary>
        /// PS Member Level One Disc
        /// </summary>
        public double PSMemberLevelOneDisc
        {
            get
            {
                if( !_psMemberLevelOneDisc.HasValue )
                {
                    // PosEqu.PS_MemberLevel1Disc, with 0.5 as the fallback when the entry is
                    // unset.
                    _psMemberLevelOneDisc = Get<double>( POSCONFIG, POSCONFIG, PosEqu.PS_MemberLevel1Disc, 0.5 );
                }
                return _psMemberLevelOneDisc.Value;
            }
        }
        #endregion
        #region PSMemberLevelTwoDisc

        private double? _psMemberLevelTwoDisc;
        /// <summary>
        /// PS Member Level Two Disc
        /// </summary>
        public double PSMemberLevelTwoDisc
        {
            get
            {
                if( !_psMemberLevelTwoDisc.HasValue )
                {
                    // PosEqu.PS_MemberLevel2Disc, with 0.3 as the fallback.
                    _psMemberLevelTwoDisc = Get<double>( POSCONFIG, POSCONFIG, PosEqu.PS_MemberLevel2Disc, 0.3 );
                }
                return _psMemberLevelTwoDisc.Value;
            }
        }
        #endregion

        #region PSClientLevelOneDisc

        private double? _psClientLevelOneDisc;
        /// <summary>
        /// PS ClientLevel One Disc
        /// </summary>
        public double PSClientLevelOneDisc
        {
            get
            {
                if( !_psClientLevelOneDisc.HasValue )
                {
                    // PosEqu.PS_ClientLevel1Disc, with 0.4 as the fallback.
                    _psClientLevelOneDisc = Get<double>( POSCONFIG, POSCONFIG, PosEqu.PS_ClientLevel1Disc, 0.4 );
                }
                return _psClientLevelOneDisc.Value;
            }
        }
        #endregion
        #region PSClientLevelTwoDisc

        private double? _psClientLevelTwoDisc;
        /// <summary>
        /// PS ClientLevel Two Disc
        /// </summary>
        public double PSClientLevelTwoDisc
        {
            get
            {
                if( !_psClientLevelTwoDisc.HasValue )
                {
                    // PosEqu.PS_ClientLevel2Disc, with 0.2 as the fallback.
                    _psClientLevelTwoDisc = Get<double>( POSCONFIG, POSCONFIG, PosEqu.PS_ClientLevel2Disc, 0.2 );
                }
                return _psClientLevelTwoDisc.Value;
            }
        }
        #endregion

        #region PSReferFeeMethod
        private string _psReferFeeMethod;
        /// <summary>
        /// PS Refer Fee Method
        /// </summary>
        public string PSReferFeeMethod
        {
            get
            {
                if( _psReferFeeMethod == null )
                {
                    // Kept as raw text, with "S" as the fallback; no conversion is applied.
                    _psReferFeeMethod = Get<string>( POSCONFIG, POSCONFIG, PosEqu.PS_ReferMethod, "S" );
                }
                return _psReferFeeMethod;
            }
        }
        #endregion


        #region FloorCoRefRate

        private double? _floorCoRefRate;
        /// <summary>
        /// FloorCoRefRate
        /// </summary>
        public double FloorCoRefRate
        {
            get
            {
                if( !_floorCoRefRate.HasValue )
                {
                    // PosEqu.FloorCoRefRate, read as a double with 0.0 as the fallback.
                    _floorCoRefRate = Get<double>( POSCONFIG, POSCONFIG, PosEqu.FloorCoRefRate, 0.0 );
                }
                return _floorCoRefRate.Value;
            }
        }
        #endregion

        #region StoreForPriceLevelLabels

        private int? _storeForPriceLevelLabels;

        /// <summary>
        /// StoreForPriceLevelLabels
        /// </summary>
        public int StoreForPriceLevelLabels
        {
            get
            {
                if( !_storeForPriceLevelLabels.HasValue )
                {
                    // Read from the BCOE "Products Local Parameters" section, then checked against
                    // the Store table the same way DefaultStore is.
                    _storeForPriceLevelLabels = Get<int>( BCOE, "Products Local Parameters", "Store for Price Level Labels", 0 );
                    using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                    {
                        // The number already cached in the field goes into the count query; 0 rows
                        // means that store is missing or inactive.
                        sqlCommand.CommandText = "SELECT COUNT(*) FROM [dbo].[Store] WHERE [Store]=" + _storeForPriceLevelLabels.Value.ToString() + " AND [Inactive]=0";
                        int storeExists = SqlHelper.ExecuteScalar<int>( sqlCommand, 0 );
                        if( storeExists == 0 )
                        {
                            sqlCommand.CommandText = "SELECT [Store] FROM [dbo].[Store] WITH(NOLOCK) WHERE [Inactive]=0 ORDER BY [Store]";
                            // Replaced by the lowest-numbered active store, since the query is
                            // ordered by Store and ExecuteScalar takes the first row.
                            _storeForPriceLevelLabels = SqlHelper.ExecuteScalar<int>( sqlCommand, 0 );
                        }
                    }
                }

                return _storeForPriceLevelLabels.Value;
            }
        }
        #endregion

        #region SingleStore
        private int? _singleStore;
        public int SingleStore
        {
            get
            {
                if( !_singleStore.HasValue )
                {
                    // Same "Single Store" entry as DefaultStore, read through the BCOE constant,
                    // with its own cache.
                    _singleStore = Get<int>( BCOE, "Global Parameters", "Single Store", 0 );
                    using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                    {
                        sqlCommand.CommandText = "SELECT COUNT(*) FROM [dbo].[Store] WHERE [Store]=" + _singleStore.Value.ToString() + " AND [Inactive]=0";
                        int storeExists = SqlHelper.ExecuteScalar<int>( sqlCommand, 0 );
                        if( storeExists == 0 )
                        {
                            sqlCommand.CommandText = "SELECT [Store] FROM [dbo].[Store] WITH(NOLOCK) WHERE [Inactive]=0 ORDER BY [Store]";
                            // Same replacement rule: an inactive or missing configured store gives
                            // way to the lowest active store number.
                            _singleStore = SqlHelper.ExecuteScalar<int>( sqlCommand, 0 );
                        }
                    }
                }
                return _singleStore.Value;
            }
        }
        #endregion

        #region AssignLinePriceLevelPrompts

        private LinePricePrompt? _assignLinePriceLevelPrompts;
        /// <summary>
        /// AssignLinePriceLevelPrompts
        /// </summary>
        public LinePricePrompt AssignLinePriceLevelPrompts
        {
            get
            {
                if( !_assignLinePriceLevelPrompts.HasValue )
                {
                    // Converted to LinePricePrompt, with LinePricePrompt.OrderStore as the
                    // fallback.
                    _assignLinePriceLevelPrompts = Get<LinePricePrompt>( BCOE, ORDERENTRY, "Assign Line Price Level Prompts", LinePricePrompt.OrderStore );
                }
                return _assignLinePriceLevelPrompts.Value;
            }
        }
        #endregion

        #region IncludeReferralsInJobCost

        private bool? _includeReferralsInJobCost;
        /// <summary>
        /// Include Referrals In Job Cost
        /// </summary>
        public bool IncludeReferralsInJobCost
        {
            get
            {
                if( !_includeReferralsInJobCost.HasValue )
                {
                    // PosEqu.JobCostReferrals, with false as the fallback.
                    _includeReferralsInJobCost = Get<bool>( POSCONFIG, POSCONFIG, PosEqu.JobCostReferrals, false );
                }
                return _includeReferralsInJobCost.Value;
            }
        }
        #endregion

        #region LineLock

        private OrderLineLocked? _lineLock;
        /// <summary>
        /// LineLock
        /// </summary>
        public OrderLineLocked LineLock
        {
            get
            {
                if( !_lineLock.HasValue )
                {
                    // The "Line Lock" byte comes from the BCOE "Edit Line" section and is
                    // converted once by OrderLineLockedHelper.GetLockFlag; only the resulting flag
                    // is cached.
                    _lineLock = OrderLineLockedHelper.GetLockFlag( Get<byte>( BCOE, "Edit Line", "Line Lock", default( byte ) ) );
                }
                return _lineLock.Value;
            }
        }
        #endregion

        #region UseCustomerPickup

        private bool? _useCustomerPickup;
        /// <summary>
        /// UseCustomerPickup
        /// </summary>
        public bool UseCustomerPickup
        {
            get
            {
                if( !_useCustomerPickup.HasValue )
                {
                    // Lives in BCOE "InventoryParameters" rather than the order entry section.
                    _useCustomerPickup = Get<bool>( BCOE, "InventoryParameters", "Use Customer Pickup", false );
                }
                return _useCustomerPickup.Value;
            }
            set
            {
                // The cache is set first and then written through Set, whose result is not
                // checked.
                _useCustomerPickup = value;                
                Set( BCOE, "InventoryParameters", "Use Customer Pickup", _useCustomerPickup.Value );
            }
        }
        #endregion

        #region BalanceLinesWithHeader

        private bool? _balanceLinesWithHeader;
        /// <summary>
        /// BalanceLinesWithHeader
        /// </summary>
        public bool BalanceLinesWithHeader
        {
            get
            {
                if( !_balanceLinesWithHeader.HasValue )
                {
                    // The fallback is true, so lines balance with the header unless RSysConfig key
                    // "22.2" says otherwise.
                    _balanceLinesWithHeader = Get<bool>( RSYSCONFIG, "RSYSCONFIG", "22.2", true );
                }
                return _balanceLinesWithHeader.Value;
            }
            set
            {
                // Cached before writing, and Set's result is ignored, as in the other cache-first
                // setters.
                _balanceLinesWithHeader = value;
                Set( RSYSCONFIG, "RSYSCONFIG", "22.2", _balanceLinesWithHeader.Value );
            }
        }
        #endregion

        #region Allow referral override
        private bool? _allowReferralOverride;
        /// <summary>
        /// AllowReferralOverride
        /// </summary>
        public bool AllowReferralOverride
        {
            get
            {
                if( !_allowReferralOverride.HasValue )
                {
                    // POSCONFIG key "65", with false as the fallback.
                    _allowReferralOverride = Get<bool>( POSCONFIG, POSCONFIG, "65", false );
                }
                return _allowReferralOverride.Value;
            }
        }

        #endregion

        #region Disclaimer

        private string _disclaimer;
        /// <summary>
        /// Disclaimer
        /// </summary>
        public string Disclaimer
        {
            get
            {
                if( _disclaimer == null )
                {
                    // Free text from BCOE/ORDERENTRY "Disclaimer". An empty fallback is cached,
                    // and no StripApmersand is applied.
                    _disclaimer = Get<string>( BCOE, ORDERENTRY, "Disclaimer", "" );
                }
                return _disclaimer;
            }
        }
        #endregion

        #region AlwaysShowInstallStore

        private bool? _alwaysShowInstallStore;
        /// <summary>
        /// AlwaysShowInstallStore
        /// true will display this control on the Order Entry shipping tab even if 'Order From multiple stores' is FALSE
        /// false will display this control on the Order Entry shipping tab only if 'Order From multiple stores' is TRUE
        /// </summary>
        public bool AlwaysShowInstallStore
        {
            get
            {
                if( !_alwaysShowInstallStore.HasValue )
                {
                    // Read from "Always show install store", with false as the fallback.
                    _alwaysShowInstallStore = Get<bool>( "BCOE", "Order Entry", "Always show install store", false );
                }
                return _alwaysShowInstallStore.Value;
            }
            set
            {
                // Cached before writing, so the new value is visible even if the write fails.
                _alwaysShowInstallStore = value;
                Set( "BCOE", "Order Entry", "Always show install store", _alwaysShowInstallStore.Value );
            }
        }
        #endregion

        #region RequireSpecifyInstallStore
        private bool? _requireSpecifyInstallStore;
        /// <summary>
        /// RequireSpecifyInstallStore
        /// Whether the install store has to be specified
        /// </summary>
        public bool RequireSpecifyInstallStore
        {
            get
            {
                if( !_requireSpecifyInstallStore.HasValue )
                {
                    // Read from "Require specify Install Store", with false as the fallback.
                    _requireSpecifyInstallStore = Get<bool>( "BCOE", "Order Entry", "Require specify Install Store", false );
                }
                return _requireSpecifyInstallStore.Value;
            }
            set
            {
                // Set's result is not checked; the cache keeps the assigned value until Reset.
                _requireSpecifyInstallStore = value;
                Set( "BCOE", "Order Entry", "Require specify Install Store", _requireSpecifyInstallStore.Value );
            }
        }
        #endregion


        #endregion
    }
    #endregion
}
