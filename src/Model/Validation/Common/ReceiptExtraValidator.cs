/*
 * Supplies no rules of its own for a ReceiptExtra record. Validate wraps the record in a new
 * result list for the operation and returns only what the base validator reports.
 */
using Zenlavo.Utility;
using Zenlavo.Model.Common;


namespace Zenlavo.Model.Validation.Common
{
        public class ReceiptExtraValidator : AbstractDataValidator
        {
                private ReceiptExtra _receiptExtra;

                public ReceiptExtraValidator(ReceiptExtra receiptExtra)
                        : base(receiptExtra)
                {
                        _receiptExtra = receiptExtra;
                }

                public override ValidationResultList Validate(ModelOperation operation)
                {
                        var results = new ValidationResultList(operation, _receiptExtra);

                        results.AddResults(base.Validate(operation));

                        return results;
                }
        }
}
