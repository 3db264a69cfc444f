/*
 * Validates a tiered cost for insert, update or save by requiring a nonzero PriceListSeqNum that
 * refers to an existing PriceList record. Base results are appended.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class TieredCostValidator : AbstractDataValidator
    {
        private TieredCost _tieredCost;

        public TieredCostValidator(TieredCost tieredCost)
            : base(tieredCost)
        {
            this._tieredCost = tieredCost;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _tieredCost);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (_tieredCost.PriceListSeqNum == 0)
                {
                    results.AddResult("PriceListSeqNum", "PriceListSeqNum cannot be 0");
                }
                // The existence lookup runs even when PriceListSeqNum is 0, so a zero value meets
                // both tests.
                if (!_tieredCost.ExistsInTable("PriceList", _tieredCost.PriceListSeqNum))
                {
                    results.AddResult("PriceListSeqNum", "PriceList record does not exist");
                }
            }

            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
