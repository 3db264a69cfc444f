/*
 * Adds no checks of its own for any operation, so the returned list holds only what the base
 * validator reports for the RollAdd.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class RollAddValidator: AbstractDataValidator
	{
		private RollAdd _rollAdd;

		public RollAddValidator(RollAdd rollAdd): base(rollAdd)
		{
			_rollAdd = rollAdd;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _rollAdd);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
			}
			else //delete
			{
			}

			// Any RollAdd rule placed in the empty branches above would land before these base
			// results.
			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
