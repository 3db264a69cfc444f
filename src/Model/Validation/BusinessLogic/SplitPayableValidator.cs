/*
 * Validates a request to split a payable by reading the SplitPayable's fields directly, and runs
 * these checks for every operation. The payable must exist and be open or on hold. The new amount
 * must be nonzero and lie strictly between zero and the old amount, on the old amount's side of
 * zero. A due date must be given, and it must not fall before the payable's invoice date. Base
 * validation results are appended.
 */
using Zenlavo.BusinessLogic.Accounting.Payables;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.BusinessLogic
{
    public class SplitPayableValidator : AbstractDataValidator
    {
        private SplitPayable _splitPayable;

        public SplitPayableValidator(SplitPayable splitPayable)
            : base(splitPayable)
        {
            this._splitPayable = splitPayable;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _splitPayable);

            // With no payable, the remaining checks are skipped.
            if (_splitPayable._payable == null)
            {
                results.AddResult("SplitPayable", "Must provide Payable");
            }
            else
            {
                if (_splitPayable._payable.StatusFlag != PayableStatus.Open && _splitPayable._payable.StatusFlag != PayableStatus.Hold)
                {
                    results.AddResult("SplitPayable", "Payable must be open or on hold to split");
                }
                if (_splitPayable._newAmount == 0)
                {
                    results.AddResult("SplitPayable", "Amount not provided");
                }
                // && binds tighter than ||, so there are two cases. For an old amount of 100, new
                // amounts of 100, 150 or -5 fail and 40 passes. For an old amount of -100, new
                // amounts of -100, -150 or 5 fail and -40 passes. When the old amount is 0,
                // neither case applies.
                if (_splitPayable._oldAmount > 0 && (_splitPayable._newAmount >= _splitPayable._oldAmount || _splitPayable._newAmount < 0) || _splitPayable._oldAmount < 0 && (_splitPayable._newAmount <= _splitPayable._oldAmount || _splitPayable._newAmount > 0))
                {
                    results.AddResult("SplitPayable", "Cannot split this much");
                }
                if (_splitPayable._dueDate == null)
                {
                    results.AddResult("SplitPayable", "Due Date not provided");
                }
                // A due date equal to the invoice date passes.
                if (_splitPayable._dueDate < _splitPayable._payable.InvoiceDate)
                {
                    results.AddResult("SplitPayable", "Due Date cannot be before Invoice Date");
                }
            }
            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
