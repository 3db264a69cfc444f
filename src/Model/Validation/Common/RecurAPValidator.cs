/*
 * Validates a recurring payable header on Insert, Update or Save. The supplier must be named,
 * present in the supplier file with a description, and active for new entries, and the ID number
 * and pay day must be set; other operations add only base results.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class RecurAPValidator: AbstractDataValidator
	{
		private RecurAP _recurAP;

		public RecurAPValidator(RecurAP recurAP): base(recurAP)
		{
			_recurAP = recurAP;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _recurAP);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_recurAP.Supplier)) validationResults.AddResult("Supplier", "Invalid supplier");

				Supplier supplier = Supplier.Get(_recurAP.Supplier);
				// Inactive suppliers are rejected only on Insert, so existing entries can still be
				// updated.
				if (supplier != null && (supplier.Active == false && operation == ModelOperation.Insert)) validationResults.AddResult("Supplier", "Supplier not active");

				if (supplier == null || string.IsNullOrWhiteSpace(supplier.Description)) validationResults.AddResult("Supplier", "Supplier must be in supplier file.");

				// Inv_Num is reported under the IDNumber key.
				if (string.IsNullOrWhiteSpace(_recurAP.Inv_Num)) validationResults.AddResult("IDNumber", "Invalid ID number");

				// DayOfMonth is converted to int with 0 as the fallback argument, and a result of
				// 0 is rejected.
				if (Utilities.ConvertType<int>(_recurAP.DayOfMonth, 0) == 0) validationResults.AddResult("DayOfMonth", "Invalid Day of Month to Pay");
			}
			else //delete
			{
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
