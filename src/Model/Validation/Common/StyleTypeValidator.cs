/*
 * Validates a style type. On insert, update or save, the Style text must be non-blank and must not
 * be a duplicate in the StyleType table. On delete, the record must not be in use by PriceList.
 * Base validation results are appended for every operation.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class StyleTypeValidator : AbstractDataValidator
    {
        private StyleType _styleType;

        public StyleTypeValidator(StyleType styleType)
            : base(styleType)
        {
            this._styleType = styleType;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _styleType);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (string.IsNullOrWhiteSpace(_styleType.Style))
                {
                    results.AddResult("Style", "Style cannot be blank");
                }
                // A blank Style is still passed to the duplicate test.
                if (DuplicateHelper.IsDuplicate("StyleType", _styleType.SeqNum, "Style", _styleType.Style))
                {
                    results.AddResult("Style", "Style cannot be duplicated");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // The in-use test looks up PriceList using this record's SeqNum.
                if (!Zenlavo.BusinessLogic.Products.SupportTableHelper.CanDeleteSupportTableRec("StyleType", "PriceList", _styleType.SeqNum))
                {
                    results.AddResult("StyleType", "Cannot Delete: Record is in use");
                }
            }

            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
