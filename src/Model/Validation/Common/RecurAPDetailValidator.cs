/*
 * Validates a recurring payable detail line on Insert, Update or Save. The store must exist and be
 * active, the account must resolve through the chart of accounts to an active account code, and
 * the amount must be non-zero; other operations add only base results.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class RecurAPDetailValidator: AbstractDataValidator
	{
		private RecurAPDetail _recurAPDetail;

		public RecurAPDetailValidator(RecurAPDetail recurAPDetail): base(recurAPDetail)
		{
			_recurAPDetail = recurAPDetail;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _recurAPDetail);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				Store store = Store.GetByStoreNumber(_recurAPDetail.Store_Loc);
				// The else-if gives at most one store message, and a missing store takes
				// precedence over an inactive one.
				if (store == null) validationResults.AddResult("Store_Loc", "Store does not exist");
				else if (store.InActive) validationResults.AddResult("Store_Loc", "Store is not active");

				// Act is first looked up in ChtActs and that result is passed to AccountCode.Get;
				// a null from the outer lookup is reported as not existing.
				AccountCode accountCode = AccountCode.Get(ChtActs.Get(_recurAPDetail.Act));
				if (accountCode == null) validationResults.AddResult("Act", "Account code does not exist in chart of accounts");
				else if (!accountCode.Active) validationResults.AddResult("Act", "Account code is not active");

				// An exact comparison, so only an amount of exactly zero is rejected.
				if (_recurAPDetail.Amt == 0.00) validationResults.AddResult("Amt", "Amount cannot be zero");

				if (!string.IsNullOrWhiteSpace(GSTCodes.ResolveGSTCode(_recurAPDetail.GSTCodeSeqNum)))
				{
					if (_recurAPDetail.GSTCodeSeqNum == 0) validationResults.AddResult("GSTCodeSeqNum", "GST Code cannot be blank");
				}
			}
			else //delete
			{
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
