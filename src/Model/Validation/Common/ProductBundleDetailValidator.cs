/*
 * Validates a ProductBundleDetail on insert, update or save. It must name an existing price-list
 * product, and any color it names must exist. A zero ColorSeqNum means no color and skips the
 * color lookup. Base validator results are appended last.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Composite;

namespace Zenlavo.Model.Validation.Common
{
    public class ProductBundleDetailValidator : AbstractDataValidator
    {
        private ProductBundleDetail _productBundleDetail;

        public ProductBundleDetailValidator(ProductBundleDetail productBundleDetail)
            : base(productBundleDetail) 
        {
            _productBundleDetail = productBundleDetail;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _productBundleDetail);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (_productBundleDetail.PriceListSeqNum == 0)
                {
                    validationResults.AddResult("PriceListSeqNum", "PriceListSeqNum can not be blank");
                }

                // Runs even when PriceListSeqNum is 0. A zero key is then reported by the check
                // above, and again if Product.Exists returns false for it.
                if (!Product.Exists(_productBundleDetail.PriceListSeqNum))
                {
                    validationResults.AddResult("PriceListSeqNum", "PriceListSeqNum does not exists in the pricelist table");
                }

                // The && short-circuits, so Color.Exists is called only for a non-zero
                // ColorSeqNum. For example, 0 passes, and 15 passes only if Color.Exists(15) is
                // true.
                if (_productBundleDetail.ColorSeqNum != 0 && !Zenlavo.Model.Composite.Color.Exists(_productBundleDetail.ColorSeqNum))
                {
                    validationResults.AddResult("ColorSeqNum", "ColorSeqNum does not exists in the colordesc table");
                }
            }

            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
