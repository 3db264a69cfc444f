/*
 * Checks a tax rate record on insert, update or save. CountryCode must not be 0 or above 4, and
 * Description, EffectiveDate and Subst_Code must all be present. On insert, IsUniqueTaxRate must
 * also hold. Base validation results are appended.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class TaxRatesValidator : AbstractDataValidator
    {
        private TaxRates _taxRates;

        public TaxRatesValidator(TaxRates taxRate)
            : base(taxRate)
        {
            this._taxRates = taxRate;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _taxRates);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Together with the check below, this rejects 0 and any code above 4, leaving 1 to
                // 4 as the accepted positive values; both cases give the same message.
                if (_taxRates.CountryCode == 0)
                    results.AddResult("CountryCode", "Invalid Country Code supplied.");

                if (_taxRates.CountryCode > 4)
                    results.AddResult("CountryCode", "Invalid Country Code supplied.");

                // Make sure these Rates have a description.
                if (string.IsNullOrEmpty(_taxRates.Description))
                    results.AddResult("Description", "Description can not be blank or null.");

                if (_taxRates.EffectiveDate == null)
                    results.AddResult("EffectiveDate", "Effective Date can not be null.");

                // The field is Subst_Code, but its message calls it State Code.
                if (string.IsNullOrEmpty(_taxRates.Subst_Code))
                    results.AddResult("Subst_Code", "State Code can not be null or blank.");

                // Uniqueness is tested only on insert; update and save skip it.
                if (operation == ModelOperation.Insert && !_taxRates.IsUniqueTaxRate())
                    results.AddResult("EffectiveDate", "An annualized tax rate with that state code and effective date already exists, duplicates are not allowed.");
            }
            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
