/*
 * Validates an Adhesive. On Insert, Update or Save the Description must be non-blank and not
 * duplicated within the Adhesive table, and on Delete the record must not still be referenced from
 * PriceList; base results follow.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class AdhesiveValidator: AbstractDataValidator
	{
		private Adhesive _adhesive;

		public AdhesiveValidator(Adhesive adhesive): base(adhesive)
		{
			_adhesive = adhesive;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _adhesive);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_adhesive.Description)) validationResults.AddResult("Description", "Description cannot be blank");

				// Runs even when Description is blank, so a blank value can yield both messages
				// under the same Description key.
				if (DuplicateHelper.IsDuplicate("Adhesive", _adhesive.SeqNum, "Adhesive", _adhesive.Description)) validationResults.AddResult("Description", "Description cannot be duplicated");
			}
			else if (operation == ModelOperation.Delete)
			{
				// Passes "AdhesiveType" and "PriceList" with this record's SeqNum; a false answer
				// blocks the delete with an in-use message.
				if (!Zenlavo.BusinessLogic.Products.SupportTableHelper.CanDeleteSupportTableRec("AdhesiveType", "PriceList", _adhesive.SeqNum))
					validationResults.AddResult("Description", "Cannot Delete: Record is in use");
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
