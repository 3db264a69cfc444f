/*
 * Adds no rules of its own. Validate returns a fresh result list for the CustShip record holding
 * only what the base validator reports for the operation.
 */
using Zenlavo.Utility;
using Zenlavo.Model.Common;


namespace Zenlavo.Model.Validation.Common
{
	public class CustShipValidator : AbstractDataValidator
	{
		private CustShip _custShip;

		public CustShipValidator(CustShip custShip) : base(custShip) {_custShip = custShip;}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			var results = new ValidationResultList(operation, _custShip);

			results.AddResults(base.Validate(operation));

			return results;
		}
	}
}
