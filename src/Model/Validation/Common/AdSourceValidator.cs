/*
 * Checks an AdSource before it is written. Insert, Update and Save need a non-blank Source, any
 * other operation adds no check of its own, and the base validator's results are appended after.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class AdSourceValidator: AbstractDataValidator
	{
		private AdSource _adSource;

		public AdSourceValidator(AdSource adSource): base(adSource)
		{
			_adSource = adSource;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _adSource);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_adSource.Source)) validationResults.AddResult("Source", "Source cannot be blank");
			}
			else //delete
			{
			}

			// Base results go after this class's own, so messages from this validator come first
			// in the list.
			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
