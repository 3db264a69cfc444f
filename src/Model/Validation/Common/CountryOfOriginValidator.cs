/*
 * Validates a CountryOfOrigin. Insert, Update or Save need a non-blank Country that is not
 * duplicated, and Delete is refused while PriceList still references the record; base results are
 * appended at the end.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class CountryOfOriginValidator: AbstractDataValidator
	{
		private CountryOfOrigin _countryOfOrigin;

		public CountryOfOriginValidator(CountryOfOrigin countryOfOrigin): base(countryOfOrigin)
		{
			_countryOfOrigin = countryOfOrigin;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _countryOfOrigin);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_countryOfOrigin.Country)) validationResults.AddResult("Country", "Country cannot be blank");

				// The duplicate message is keyed to SeqNum even though it concerns the Country
				// value.
				if (DuplicateHelper.IsDuplicate("CountryOfOrigin", _countryOfOrigin.SeqNum, "Country", _countryOfOrigin.Country)) validationResults.AddResult("SeqNum", "Country cannot be duplicated");
			}
			else if (operation == ModelOperation.Delete)
			{
				// Delete errors also use the SeqNum key, so callers that show messages per field
				// should look there for both kinds.
				if (!Zenlavo.BusinessLogic.Products.SupportTableHelper.CanDeleteSupportTableRec("CountryOfOrigin", "PriceList", _countryOfOrigin.SeqNum))
					validationResults.AddResult("SeqNum", "Cannot Delete: Record is in use");
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
