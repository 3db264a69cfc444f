/*
 * Stores per-user grid layouts, the chosen theme and named filter entries through the base class's
 * Get, Set and Delete calls. Each layout and theme string is loaded into a field on first read and
 * kept until Reset clears it. The setters update the field before writing and ignore Set's result,
 * so the cached value changes even if the write fails. The find-info methods cache nothing and go
 * straight to the USERFILTERS section, addressed by the caller's key and name.
 */
using Zenlavo.Utility;

namespace Zenlavo.Settings
{
    public class SavedLayout : AbstractSettings
    {
        private string _providerByInvoiceLayout = null;
        private string _providerByInvoiceLayoutOriginal = null;
        private string _ordersViewLayout = null;
        private string _ordersViewLayoutOriginal = null;
        private string _savedLayout = null;

        /// <summary>
        /// Internal, so code outside this assembly cannot construct it directly.
        /// SystemConfiguration.Reset builds one for each user name.
        /// </summary>
        internal SavedLayout(string username) : base(username)
        {
            Reset();
        }

        public override void Reset()
        {
            _providerByInvoiceLayout = null;
            _providerByInvoiceLayoutOriginal = null;
            _ordersViewLayout = null;
            _ordersViewLayoutOriginal = null;
            _savedLayout = null;
        }

        public string ProviderByInvoiceLayout
        {
            get
            {
                if (_providerByInvoiceLayout == null)
                {
                    // Layouts are kept under the SAVEDLAYOUT section in the "Grid Layout" group,
                    // with "" as the fallback.
                    _providerByInvoiceLayout = this.Get(SAVEDLAYOUT, "Grid Layout", "ProviderByInvoice", "");
                }
                return _providerByInvoiceLayout;
            }
            set
            {
                _providerByInvoiceLayout = value;
                this.Set(SAVEDLAYOUT, "Grid Layout", "ProviderByInvoice", _providerByInvoiceLayout);
            }
        }


        public string ProviderByInvoiceLayoutOriginal
        {
            get
            {
                if (_providerByInvoiceLayoutOriginal == null)
                {
                    // This key ends in "LayoutOriginal", while the orders view uses
                    // "OrdersViewOriginal". Changing either key string means previously saved
                    // values are no longer found.
                    _providerByInvoiceLayoutOriginal = this.Get(SAVEDLAYOUT, "Grid Layout", "ProviderByInvoiceLayoutOriginal", "");
                }
                return _providerByInvoiceLayoutOriginal;
            }
            set
            {
                _providerByInvoiceLayoutOriginal = value;
                this.Set(SAVEDLAYOUT, "Grid Layout", "ProviderByInvoiceLayoutOriginal", _providerByInvoiceLayoutOriginal);
            }
        }

        public string OrdersViewLayout
        {
            get
            {
                if (_ordersViewLayout == null)
                {
                    _ordersViewLayout = this.Get(SAVEDLAYOUT, "Grid Layout", "OrdersView", "");
                }
                return _ordersViewLayout;
            }
            set
            {
                _ordersViewLayout = value;
                this.Set(SAVEDLAYOUT, "Grid Layout", "OrdersView", _ordersViewLayout);
            }
        }

        public string OrdersViewLayoutOriginal
        {
            get
            {
                if (_ordersViewLayoutOriginal == null)
                {
                    _ordersViewLayoutOriginal = this.Get(SAVEDLAYOUT, "Grid Layout", "OrdersViewOriginal", "");
                }
                return _ordersViewLayoutOriginal;
            }
            set
            {
                _ordersViewLayoutOriginal = value;
                this.Set(SAVEDLAYOUT, "Grid Layout", "OrdersViewOriginal", _ordersViewLayoutOriginal);
            }
        }

        /// <summary>
        /// Theme
        /// </summary>
        public string SavedTheme
        {
            get
            {
                // Cached in _savedLayout. The fixed theme name is the fallback passed to Get.
                if (_savedLayout == null)
                    _savedLayout = Get(SAVEDLAYOUT, "Theme", "SavedTheme", "Office_2019_Colorful_lightgray");
                return _savedLayout;
            }
            set
            {
                _savedLayout = value;
                Set(SAVEDLAYOUT, "Theme", "SavedTheme", _savedLayout);
            }
        }

        /// <summary>
        /// FindInfo Save/Get/Remove
        /// </summary>
        /// <param name="inKey"></param>
        /// <param name="inName"></param>
        /// <returns></returns>
        public string GetFindInfo(string inKey, string inName)
        {
            return this.Get(USERFILTERS, inKey, inName, "");
        }

        public bool SaveFindInfo(string inKey, string inName, string inValue)
        {
            return this.Set(USERFILTERS, inKey, inName, inValue);
        }

        public bool RemoveFindInfo(string inKey, string inName)
        {
            return this.Delete(USERFILTERS, inKey, inName);
        }

        /// <summary>
        /// Renames an entry by reading the old one, deleting it, and saving its data under the new
        /// name. It returns true only when both the delete and the save succeed. Deleting first
        /// matters when the two names are equal: the save then recreates the entry, whereas saving
        /// first and deleting afterwards would remove it. If the delete succeeds but the save
        /// fails, the data is stored under neither name.
        /// </summary>
        public bool ChangeFindInfoName(string inKey, string inOldName, string inNewName)
        {
            bool rc = false;
            string recData = GetFindInfo(inKey, inOldName);
            if (recData != null)
            {
                if (RemoveFindInfo(inKey, inOldName))
                {
                    rc = SaveFindInfo(inKey, inNewName, recData);
                }
            }
            return rc;
        }
    }
}
