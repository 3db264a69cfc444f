/*
 * Adds no checks of its own for any operation, so the returned list holds only what the base
 * validator reports for the SuppShip.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class SuppShipValidator: AbstractDataValidator
	{
		private SuppShip _suppShip;

		public SuppShipValidator(SuppShip suppShip): base(suppShip)
		{
			_suppShip = suppShip;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _suppShip);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
			}
			else //delete
			{
			}

			// Any SuppShip rule placed in the empty branches above would land before these base
			// results.
			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
