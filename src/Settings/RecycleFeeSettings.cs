/*
 * Holds recycle-fee configuration for one user: an account code, the stores the fee applies to,
 * the fee per square yard, an initial-calculation flag and the product codes that carry the fee.
 * Each value is loaded on first use into a nullable field and kept until Reset sets the fields
 * back to null. IsRecycleFeeStore and IsRecycleFeeProdCode answer membership questions by going
 * through the Stores and FeeProductCodes getters. Those getters build their collections by
 * splitting configuration strings.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Zenlavo.Settings
{
    public class RecycleFeeSettings : AbstractSettings
    {
        private string _accountCode = null;
        private ConcurrentDictionary<int, int> _stores = null;
        private double? _feePerSquareYard = null;
        private bool? _feeInitialCalculate = null;
        private List<string> _feeProductCodes = null;
        /// <summary>
        /// Static, so every instance shares one lock, and the first build of Stores is serialized
        /// across all of them.
        /// </summary>
        private static object _lock = new object();

        public RecycleFeeSettings(string username) : base(username)
        {
            Reset();
        }

        public override void Reset()
        {
            _accountCode = null;
            _stores = null;
            _feePerSquareYard = null;
            _feeInitialCalculate = null;
            _feeProductCodes = null;
        }

        public string AccountCode
        {
            get
            {
                if (_accountCode == null)
                {
                    _accountCode = this.GetPosConfig(PosEqu.CA_RecycleFeeCode, "");
                }
                return _accountCode;
            }
        }

        /// <summary>
        /// Is the recycle fee generally visible at the store for the product code selected?
        /// </summary>
        /// <param name="inStore"></param>
        /// <returns></returns>
        public bool IsRecycleFeeStore(int inStore)
        {
            bool rc = false;
            if (Stores != null)
            {
                // Reading Stores just above builds _stores if needed, so the field can be read
                // directly here.
                rc = _stores.ContainsKey(inStore);
            }
            return rc;
        }

        /// <summary>
        /// The dictionary is used as a set: each store code is both its key and its value.
        /// </summary>
        public ConcurrentDictionary<int, int> Stores
        {
            get
            {
                lock (_lock)
                {
                    if (_stores == null)
                    {
                        // The dictionary is created before the loop, so it is non-null even when
                        // nothing gets added.
                        _stores = new ConcurrentDictionary<int, int>();
                        string str = this.GetPosConfig(PosEqu.CA_RecycleFeeStores, "");
                        int storeCode = 0;
                        foreach (string store in str.Split(3))
                        {
                            // Each piece from Split is converted to int with 0 as the fallback.
                            // TryAdd ignores a code that is already present, so a repeated store
                            // appears only once.
                            storeCode = Utilities.ConvertType<int>(store, 0);
                            _stores.TryAdd(storeCode, storeCode);
                        }
                    }
                    return _stores;
                }
            }
        }

        public double FeePerSquareYard
        {
            get
            {
                if (_feePerSquareYard == null)
                {
                    _feePerSquareYard = this.GetPosConfig(PosEqu.CA_RecycleFeePerSQYD, 0.0);
                }
                return _feePerSquareYard.Value;
            }
        }

        public bool FeeInitialCalculate
        {
            get
            {
                if (_feeInitialCalculate == null)
                {
                    _feeInitialCalculate = this.GetPosConfig(PosEqu.CA_RecycleFeeInitialCalc, false);
                }
                return _feeInitialCalculate.Value;
            }
        }

        /// <summary>
        /// Compares inPC with each code in FeeProductCodes using exact, case-sensitive string
        /// equality. It stops at the first match and returns false when no code matches.
        /// </summary>
        public bool IsRecycleFeeProdCode(string inPC)
        {
            bool rc = false;
            if (FeeProductCodes != null)
            {
                foreach (string eachPC in FeeProductCodes)
                {
                    if (eachPC == inPC)
                    {
                        rc = true;
                        break;
                    }
                }
            }
            return rc;
        }


        public List<string> FeeProductCodes
        {
            get
            {
                if (_feeProductCodes == null)
                {
                    _feeProductCodes = new List<string>();
                    // Same setting that ProductSettings.CarpetAssessmentProductCodes returns
                    // unsplit. Each piece from Split becomes one list entry.
                    foreach (string code in this.Get(BCOE, "CARecycleFee", "ProductCodes", "").Split(2))
                    {
                        _feeProductCodes.Add(code);
                    }
                }
                return _feeProductCodes;
            }
            set
            {
                // A null list writes an empty string. Otherwise the codes are appended end to end
                // into one string before the write.
                string str = "";
                if (value != null)
                {
                    foreach (string codes in value)
                    {
                        str += codes;
                    }
                }
                this.Set(BCOE, "CARecycleFee", "ProductCodes", str);
            }
        }
    }
}
