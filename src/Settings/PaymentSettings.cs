/*
 * Holds payment settings for one user name, reading and writing each value through the inherited
 * Get and Set and caching it in a nullable field. A null field means "not loaded yet", so each
 * getter reads storage only on its first access. Reset clears every cache so the next reads
 * reload. Most setters cache a value only when Set reports success, while the two bool setters
 * cache it first and ignore the result.
 */
#region

using System;
using Zenlavo.Model.Flags;

#endregion

namespace Zenlavo.Settings {
    #region

    #endregion

    public class PaymentSettings : AbstractSettings {
        private string _primaryMerchantId;
        private CreditCardProcessor? _processor;
        private bool? _allowCrossStorePayment;
        private bool? _allowEditPayDate;
        private string _gatewayUrl;
        private string _terminalUrl;

        #region Constructor

        internal PaymentSettings(string username)
            : base(username) {
            // Calling Reset here starts every property unloaded, so the first read of each one
            // goes to storage.
            Reset();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Setting each field to null forces the next read of every property to fetch from storage
        /// again, which picks up values changed since the last load.
        /// </summary>
        public override void Reset() {
            _primaryMerchantId = null;
            _processor = null;
            _allowCrossStorePayment = null;
            _allowEditPayDate = null;
            _gatewayUrl = null;
            _terminalUrl = null;
        }
        #endregion

        #region Properties

        public string PrimaryMerchantId {
            get {
                // The default is "", which is not null, so a missing entry is cached after one
                // read and not fetched again.
                if (_primaryMerchantId == null) {
                    _primaryMerchantId = Get(BCOE, "PrimaryMerID", "PrimaryMerID", "");
                }
                return _primaryMerchantId;
            }
            set {
                // If Set returns false, the cache keeps its previous value, or stays unloaded and
                // is read on next access.
                if (Set(BCOE, "PrimaryMerID", "PrimaryMerID", value)) {
                    _primaryMerchantId = value;
                }
            }
        }



        /// <summary>
        /// Base address of the card gateway's REST API; empty means the gateway's live host.
        /// </summary>
        public string GatewayUrl {
            get {
                if (_gatewayUrl == null) {
                    _gatewayUrl = Get(BCOE, ICVERIFY, "GatewayUrl", "");
                }
                return _gatewayUrl;
            }
            set {
                if (Set(BCOE, ICVERIFY, "GatewayUrl", value)) {
                    _gatewayUrl = value;
                }
            }
        }

        /// <summary>
        /// Base address of the card terminals' REST API; empty means the terminal service's live host.
        /// </summary>
        public string TerminalUrl {
            get {
                if (_terminalUrl == null) {
                    _terminalUrl = Get(BCOE, ICVERIFY, "TerminalUrl", "");
                }
                return _terminalUrl;
            }
            set {
                if (Set(BCOE, ICVERIFY, "TerminalUrl", value)) {
                    _terminalUrl = value;
                }
            }
        }

        public CreditCardProcessor Processor {
            get {
                if (_processor == null) {
                    // ToLower makes the process-name match case-insensitive; in that process
                    // CardConnect is cached without reading storage, and elsewhere a missing entry
                    // gives None.
                    _processor = AppDomain.CurrentDomain.FriendlyName.ToLower() == "recurarpaymentprocessor.exe" ? CreditCardProcessor.CardConnect : Get(BCOE, ICVERIFY, "Processor", CreditCardProcessor.None);
                }
                return _processor.Value;
            }
            set {
                if (Set(BCOE, ICVERIFY, "Processor", value)) {
                    _processor = value;
                }
            }
        }

        public bool AllowCrossStorePayment {
            get {
                if (_allowCrossStorePayment == null) {
                    _allowCrossStorePayment = Get("BCOE", "ICVerify", "AllowCrossStorePayment", false);
                }
                return _allowCrossStorePayment.Value;
            }
            set {
                // The cache changes even if the write fails, so this process can see a value that
                // was never stored.
                _allowCrossStorePayment = value;
                // Written under "ICVerify", the same section it is read from.
                Set("BCOE", "ICVerify", "AllowCrossStorePayment", value);
            }
        }

        public bool AllowEditPayDate {
            get {
                if (_allowEditPayDate == null) {
                    // This is read from the "Order Entry" section, not the ICVerify section the
                    // other payment flags use.
                    _allowEditPayDate = Get("BCOE", "Order Entry", "Edit Pay Date", false);
                }
                return _allowEditPayDate.Value;
            }
            set {
                _allowEditPayDate = value;
                Set("BCOE", "Order Entry", "Edit Pay Date", value);
            }
        }
        #endregion
    }
}
