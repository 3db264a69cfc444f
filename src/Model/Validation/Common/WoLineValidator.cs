/*
 * Validates a WoLine row. Insert, Update and Save require a non-blank Inv_Num, any other operation
 * adds nothing here, and the base validator's results are appended afterwards.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class WoLineValidator: AbstractDataValidator
	{
		private WoLine _woLine;

		public WoLineValidator(WoLine woLine): base(woLine)
		{
			_woLine = woLine;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _woLine);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_woLine.Inv_Num)) validationResults.AddResult("Inv_Num", "Invoice number cannot be blank");
			}
			else //delete
			{
			}

			// Base results follow this class's single possible message, keeping the invoice-number
			// error first.
			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
