/*
 * Requires a non-blank job city, state and county for every operation, Delete included, because no
 * operation filter wraps these checks; base results are appended last.
 */
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Validation.Common
{
	public class CountyValidator: AbstractDataValidator
	{
		private County _county;

		public CountyValidator(County county): base(county)
		{
			_county = county;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _county);

			// Each field is checked on its own, so three blank fields yield three messages.
			if (string.IsNullOrWhiteSpace(_county.Job_City)) validationResults.AddResult("Job_City", "City cannot be blank");

			if (string.IsNullOrWhiteSpace(_county.Job_State)) validationResults.AddResult("Job_State", "State cannot be blank");

			if (string.IsNullOrWhiteSpace(_county.Job_County)) validationResults.AddResult("Job_County", "County cannot be blank");

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}

	}
}
