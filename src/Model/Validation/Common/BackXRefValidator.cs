/*
 * Validates a cross-reference row linking a PriceList record to a Backing record. On Insert,
 * Update or Save both SeqNums must be non-zero and exist in their tables, and on Insert the pair
 * must not already be present in BackXRef. Other operations add nothing beyond the base results.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Validation.Common
{
	public class BackXRefValidator: AbstractDataValidator
	{
		private BackXRef _backXRef;

		public BackXRefValidator(BackXRef backXRef): base(backXRef)
		{
			_backXRef = backXRef;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _backXRef);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (_backXRef.PriceListSeqNum == 0) validationResults.AddResult("PriceListSeqNum", "PriceListSeqNum cannot be 0");

				// Runs even when the SeqNum is 0, so a zero key can produce both the zero message
				// and the missing-record message.
				if (!_backXRef.ExistsInTable("PriceList", _backXRef.PriceListSeqNum)) validationResults.AddResult("PriceListSeqNum", "PriceList record does not exist");

				if (_backXRef.BackingSeqNum == 0) validationResults.AddResult("BackingSeqNum", "BackingSeqNum cannot be 0");

				if (!_backXRef.ExistsInTable("Backing", _backXRef.BackingSeqNum)) validationResults.AddResult("BackingSeqNum", "Backing does not exist");

				// The pair check runs only on Insert and matches on both columns together, with 0
				// passed where other validators pass the record's own SeqNum.
				if (operation == ModelOperation.Insert)
				{
					List<DuplicateValidation> duplicateValidations = new List<DuplicateValidation>();

					duplicateValidations.Add(new DuplicateValidation("PriceListSeqNum", _backXRef.PriceListSeqNum, System.Data.SqlDbType.Int));
					duplicateValidations.Add(new DuplicateValidation("BackingSeqNum", _backXRef.BackingSeqNum, System.Data.SqlDbType.Int));

					if (DuplicateHelper.IsDuplicate("BackXRef", 0, duplicateValidations)) validationResults.AddResult("BackXRef", "Backing Type already exist for this Product");
				}
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
