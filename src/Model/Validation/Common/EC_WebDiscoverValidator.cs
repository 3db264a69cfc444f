/*
 * Has no rules of its own. Validate wraps the EC_WebDiscover record in a new result list for the
 * operation and fills it only with the base validator's results.
 */
using Zenlavo.Utility;
using Zenlavo.Model.Common;


namespace Zenlavo.Model.Validation.Common
{
	public class EC_WebDiscoverValidator : AbstractDataValidator
	{
		private EC_WebDiscover _ec_WebDiscover;

		public EC_WebDiscoverValidator(EC_WebDiscover ec_WebDiscover) : base(ec_WebDiscover) {_ec_WebDiscover = ec_WebDiscover;}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			var results = new ValidationResultList(operation, _ec_WebDiscover);

			results.AddResults(base.Validate(operation));

			return results;
		}
	}
}
