/*
 * Reads product-related configuration values for one user name through the base class's Get,
 * GetPosConfig and Set calls, and caches each value in a nullable field. A null field means the
 * value is not loaded yet. The first getter call fills it, and later calls return the cached value
 * until Reset sets every cached field back to null. The two setters write the new value as "1" or
 * "0" and update the cache only when the write reports success. The store-visibility methods read
 * store usage from an OrderEntrySettings built for the same user name.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Settings
{
    /// <summary>
    /// Store the Configuration from bcoe.exe here
    /// </summary>
    public class ProductSettings : AbstractSettings
    {
        /// <summary>
        /// Kept so that ProductStoresVisibleToUser can build an OrderEntrySettings for the same
        /// user. Reset does not clear it.
        /// </summary>
        private string _userName;
        private string _FHANumberPrompt = null;
        private string _toxicityNumberPrompt = null;
        private string _serialNumberPrompt = null;
        private string _userLabelPrompt = null;
        private string _userReal1Prompt = null;
        private int? _ccaPricingTaggingDefaultStore = null;
        private int? _startItemProductCodes = null;
        private int? _startServiceProductCodes = null;
        private bool? _zenlavoCreatedActiveStatus = null;
        private bool? _storeSpecificPricing = null;
        private bool? _averageCost = null;
        private bool? _workstationTagPrintingOnly = null;
        private bool? _isDistribution = null;
        private string _carpetAssessmentProductCodes = null;

        public ProductSettings(string username) : base(username)
        {
            _userName = username;
            Reset();
        }

        /// <summary>
        /// Sets every cached field back to null, so the next getter call reads its value again. The
        /// constructor calls it as well. A new cached field must be cleared here too, or it keeps
        /// its old value across a Reset.
        /// </summary>
        public override void Reset()
        {
            _FHANumberPrompt = null;
            _toxicityNumberPrompt = null;
            _serialNumberPrompt = null;
            _ccaPricingTaggingDefaultStore = null;
            _startItemProductCodes = null;
            _startServiceProductCodes = null;
            _zenlavoCreatedActiveStatus = null;
            _storeSpecificPricing = null;
            _userLabelPrompt = null;
            _userReal1Prompt = null;
            _workstationTagPrintingOnly = null;
            _isDistribution = null;
            _carpetAssessmentProductCodes = null;
            _averageCost = null;
        }

        /// <summary>
        /// Fixed value that is neither read from configuration nor cached.
        /// </summary>
        public int DefaultSampleCheckout { get => 2; }

        public string FHANumberPrompt
        {
            get
            {
                if (_FHANumberPrompt == null)
                {
                    // "FHA Number" is the fallback handed to GetPosConfig. Once a non-null string
                    // is stored in the field, later calls skip the lookup.
                    _FHANumberPrompt = this.GetPosConfig(PosEqu.FHALabelPrompt, "FHA Number", false);
                }
                return _FHANumberPrompt;
            }
        }

        public string ToxcityNumberPrompt
        {
            get
            {
                if (_toxicityNumberPrompt == null)
                {
                    _toxicityNumberPrompt = this.GetPosConfig(PosEqu.ToxicityNumberPrompt, "Toxicity Number", false);
                }
                return _toxicityNumberPrompt;
            }
        }

        public string SerialNumberPrompt
        {
            get
            {
                if (_serialNumberPrompt == null)
                {
                    // Unlike the other prompts, this one reads through Get with an explicit
                    // section, group and key instead of GetPosConfig. "Serial #" is the fallback.
                    _serialNumberPrompt = this.Get("RSysConfig", "RSysConfig", "9", "Serial #", false);
                }
                return _serialNumberPrompt;
            }
        }

        public string UserLabelPrompt
        {
            get
            {
                // This call omits the third argument that the FHA and toxicity prompts pass as
                // false.
                if (_userLabelPrompt == null)
                    _userLabelPrompt = this.GetPosConfig(PosEqu.UserLabelPrompt, "User Definable");
                return _userLabelPrompt;
            }
        }

        public string UserReal1Prompt
        {
            get
            {
                if (_userReal1Prompt == null)
                    _userReal1Prompt = this.GetPosConfig(PosEqu.UserReal1Prompt, "User Definable Real");
                return _userReal1Prompt;
            }
        }

        public int CCAPricingTaggingDefaultStore
        {
            get
            {
                if (_ccaPricingTaggingDefaultStore == null)
                {
                    // -1 is the fallback for the default store. The int? field keeps whatever
                    // comes back, so the lookup runs once until Reset.
                    _ccaPricingTaggingDefaultStore = this.Get("cca_pricing_tagging", "Private", "DefaultStore", -1);
                }
                return _ccaPricingTaggingDefaultStore.Value;
            }
        }

        /// <summary>
        /// Fallback for StartServiceProductCodes. With nothing configured, service codes start at
        /// 80, while item codes fall back to 3 in StartItemProductCodes.
        /// </summary>
        public int DefaultStartServiceCodes { get => 80; }

        public int StartItemProductCodes
        {
            get
            {
                if (_startItemProductCodes == null)
                {
                    _startItemProductCodes = this.GetPosConfig<int>(PosEqu.StartOfItemPC, 3);
                }
                return _startItemProductCodes.Value;
            }
        }

        public int StartServiceProductCodes
        {
            get
            {
                if (_startServiceProductCodes == null)
                {
                    _startServiceProductCodes = this.GetPosConfig<int>(PosEqu.StartOfServicePC, this.DefaultStartServiceCodes);
                }
                return _startServiceProductCodes.Value;
            }
        }

        public bool ZenlavoCreatedActiveStatus
        {
            get
            {
                if (_zenlavoCreatedActiveStatus == null)
                {
                    _zenlavoCreatedActiveStatus = this.Get("System", "Parameters", "ZENLAVOCreatedActive", true);
                }
                return _zenlavoCreatedActiveStatus.Value;
            }
        }

        public bool StoreSpecificPricing
        {
            get
            {
                if (_storeSpecificPricing == null)
                {
                    // Reads through the typed Get with POSCONFIG as both section and group, and
                    // false as the fallback.
                    _storeSpecificPricing = this.Get<bool>(POSCONFIG, POSCONFIG, PosEqu.StoreSpecificPricing, false);
                }
                return _storeSpecificPricing.Value;
            }
            set
            {
                // The value is stored as "1" or "0". The cache changes only when Set returns true,
                // so after a failed write the getter keeps its previous value, or reloads it if
                // nothing was cached yet.
                if (this.Set(POSCONFIG, POSCONFIG, PosEqu.StoreSpecificPricing, (value ? ("1") : ("0"))))
                {
                    _storeSpecificPricing = value;
                }
            }
        }

        public bool AverageCost
        {
            get
            {
                if (_averageCost == null)
                {
                    _averageCost = this.Get("PO", "Configuration", "Average Costing", false);
                }
                return _averageCost.Value;
            }
        }

        /// <summary>
        /// Maps a price level to the PosEqu entry that holds its pricing-tagging price type, and
        /// returns that configured value with "" as the fallback. Levels 1 to 6 map to the enum
        /// value level + 56, so level 3 gives 59. Levels 7 to 12 map to level + 162, so level 7
        /// gives 169 and level 12 gives 174. Any other level, including 0 or a negative one,
        /// returns "SRP" without reading configuration.
        /// </summary>
        public string GetPriceTypePricingTagging(int zenlavoPriceLevel)
        {
            PosEqu posEqu = PosEqu.Zero;
            switch (zenlavoPriceLevel)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    // The integer is turned into a member name with Enum.GetName and parsed back,
                    // so posEqu becomes the named member with that underlying value.
                    posEqu = (PosEqu)Enum.Parse(typeof(PosEqu), Enum.GetName(typeof(PosEqu), (zenlavoPriceLevel + 56)));
                    break;
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                    // 168 - 6 places level 7 at 169, and each later level follows one above the
                    // previous.
                    posEqu = (PosEqu)Enum.Parse(typeof(PosEqu), Enum.GetName(typeof(PosEqu), (zenlavoPriceLevel + 168 - 6)));
                    break;
                default:
                    posEqu = PosEqu.Zero;
                    break;
            }
            if (posEqu == PosEqu.Zero)
                return "SRP";
            return this.GetPosConfig(posEqu, "");
        }



        /// <summary>
        /// Reads an int with 2 as the fallback and casts it directly to ItemProductSizeDisplay. It
        /// is not cached here, so each call goes through Get.
        /// </summary>
        public ItemProductSizeDisplay GetProdSize()
        {
            return (ItemProductSizeDisplay)this.Get("BCOE", "Products Global Parameters", "Item Product Size Display", 2);
        }

        /// <summary>
        /// Returns the store numbers whose ProductStore usage is anything other than None, in
        /// StoreUse order. The list is empty when no store qualifies, and a store listed twice in
        /// StoreUse appears twice.
        /// </summary>
        public List<int> ProductStoresVisibleToUser()
        {
            // A new OrderEntrySettings is built for the stored user name on every call, instead of
            // reusing one held elsewhere.
            OrderEntrySettings os = new OrderEntrySettings(_userName);
            List<int> storesSet = new List<int>();
            foreach (StoreUse su in os.StoreUse)
            {
                if (su.ProductStore != UsedByProducts.None)
                    storesSet.Add(su.Store);
            }
            return storesSet;
        }

        /// <summary>
        /// Applies the same test as the list overload to a single store. It returns true as soon as
        /// an entry matches both the store number and a ProductStore other than None, and false
        /// when no entry does.
        /// </summary>
        public bool ProductStoresVisibleToUser(int inStore)
        {
            OrderEntrySettings os = new OrderEntrySettings(_userName);
            bool rc = false;
            foreach (StoreUse su in os.StoreUse)
            {
                if (su.Store == inStore && su.ProductStore != UsedByProducts.None)
                {
                    rc = true;
                    break;
                }
            }
            return rc;
        }

        public bool WorkstationTagPrintingOnly
        {
            get
            {
                if (_workstationTagPrintingOnly == null)
                {
                    _workstationTagPrintingOnly = this.Get("PRODUCTS", "Parameters", "WorkstationTagPrintingOnly", false);
                }
                return _workstationTagPrintingOnly.Value;
            }
            set
            {
                // As with StoreSpecificPricing, the cache changes only when Set reports success.
                // This call passes an extra false argument that the StoreSpecificPricing setter
                // does not.
                if (this.Set("PRODUCTS", "Parameters", "WorkstationTagPrintingOnly", (value ? ("1") : ("0")), false))
                {
                    _workstationTagPrintingOnly = value;
                }
            }
        }

        public bool IsDistribution
        {
            get
            {
                if (_isDistribution == null)
                    _isDistribution = this.Get("B2BDIST", "Configuration", "Activate", false);
                return _isDistribution.Value;
            }
        }

        public string CarpetAssessmentProductCodes
        {
            get
            {
                if (_carpetAssessmentProductCodes == null)
                    _carpetAssessmentProductCodes = this.Get("BCOE", "CARecycleFee", "ProductCodes", string.Empty);
                return _carpetAssessmentProductCodes;
            }
        }
    }
}
