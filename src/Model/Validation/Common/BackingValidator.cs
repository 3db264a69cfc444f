/*
 * Validates a Backing record. On Insert, Update or Save the Description must be non-blank and
 * unique in the Backing table, and on Delete the record must not be in use by RollAdd rows; base
 * results are appended last.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class BackingValidator: AbstractDataValidator
	{
		private Backing _backing;

		public BackingValidator(Backing backing): base(backing)
		{
			_backing = backing;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _backing);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_backing.Description)) validationResults.AddResult("Description", "Description cannot be blank");

				if(DuplicateHelper.IsDuplicate("Backing", _backing.SeqNum, "Backing", _backing.Description)) validationResults.AddResult("Description", "Description cannot be duplicated");
			}
			else if (operation == ModelOperation.Delete)
			{
				// A false answer from the support-table helper stops the delete, reported under
				// the Description key like the other messages here.
				if (!Zenlavo.BusinessLogic.Products.SupportTableHelper.CanDeleteSupportTableRec("Backing", "RollAdd", _backing.SeqNum))
					validationResults.AddResult("Description", "Cannot Delete: Record is in use");
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
