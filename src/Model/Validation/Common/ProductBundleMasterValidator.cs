/*
 * Applies the same rules to a ProductBundleMaster on insert, update or save: a non-zero, existing
 * PriceListSeqNum and, when a color is given, an existing ColorSeqNum. The base validator's
 * results are then added for every operation.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Composite;

namespace Zenlavo.Model.Validation.Common
{
    public class ProductBundleMasterValidator : AbstractDataValidator
    {
        private ProductBundleMaster _productBundleMaster;

        public ProductBundleMasterValidator(ProductBundleMaster productBundleMaster)
            : base(productBundleMaster) 
        {
            _productBundleMaster = productBundleMaster;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _productBundleMaster);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (_productBundleMaster.PriceListSeqNum == 0)
                {
                    validationResults.AddResult("PriceListSeqNum", "PriceListSeqNum can not be blank");
                }

                // This is not skipped after a zero key, so PriceListSeqNum can collect two
                // results: one for being 0 and one if Product.Exists rejects it.
                if (!Product.Exists(_productBundleMaster.PriceListSeqNum))
                {
                    validationResults.AddResult("PriceListSeqNum", "PriceListSeqNum does not exists in the pricelist table");
                }

                // ColorSeqNum 0 is treated as "no color" and never looked up. Any other value must
                // be confirmed by Color.Exists.
                if (_productBundleMaster.ColorSeqNum != 0 && !Zenlavo.Model.Composite.Color.Exists(_productBundleMaster.ColorSeqNum))
                {
                    validationResults.AddResult("ColorSeqNum", "ColorSeqNum does not exists in the colordesc table");
                }
            }

            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
