/*
 * Validates a credit card configuration for Insert, Update or Save. DefaultStore must be empty, 0,
 * or a store that GetByStoreNumber finds. CardPrefix must not be blank, and RecpSeq must pass
 * ReceiptConfig.ReceiptConfigIsValid. CreditCardConf.IsDuplicate must not report a clash for the
 * prefix, store and SeqNum. Every failing check adds its own result, and base results are appended
 * for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class CreditCardConfValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.CreditCardConf _creditCardConfig;

        public CreditCardConfValidator(Zenlavo.Model.Common.CreditCardConf creditCardConfig) : base(creditCardConfig)
        {
            _creditCardConfig = creditCardConfig;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _creditCardConfig);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                if (_creditCardConfig.DefaultStore.HasValue == true)
                {
                    // 0 is accepted without a store lookup, as the message states.
                    if (_creditCardConfig.DefaultStore.Value != 0)
                    {
                        if (Store.GetByStoreNumber(_creditCardConfig.DefaultStore.Value) == null)
                        {
                            retVal.AddResult("DefaultStore", "Store must be 0 or a valid store");
                        }
                    }
                }
                
                if (string.IsNullOrWhiteSpace(_creditCardConfig.CardPrefix))
                {
                    retVal.AddResult("CardPrefix", "Card prefix cannot be blank");
                }

                if (ReceiptConfig.ReceiptConfigIsValid(_creditCardConfig.RecpSeq) == false)
                {
                    retVal.AddResult("RecpSeq", "Invalid receipt config");
                }

                // A null DefaultStore is passed to the duplicate check as 0, so a config with no
                // store and one with store 0 use the same key. For example, prefix '45' with a
                // null store is reported as 'store 0'.
                int storeID = 0;
                if (_creditCardConfig.DefaultStore.HasValue)
                    storeID = _creditCardConfig.DefaultStore.Value;

                if (CreditCardConf.IsDuplicate(_creditCardConfig.CardPrefix, storeID, _creditCardConfig.SeqNum) == true)
                {
                    // The field name lists both inputs because the clash comes from their
                    // combination.
                    retVal.AddResult("CardPrefix/DefaultStore", string.Format("Config for prefix '{0}', store {1} already exists", _creditCardConfig.CardPrefix, storeID));
                }

                #endregion "Model Validation"
            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
