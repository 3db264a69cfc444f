/*
 * Validates a PurchaseOrderComposite by returning an empty result list tagged with the operation
 * and model. It does not call base.Validate, so any child validators added through AddValidator
 * are skipped.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class PurchaseOrderCompositeValidator : AbstractDataValidator
    {
        private PurchaseOrderComposite _purchaseOrder;

        public PurchaseOrderCompositeValidator(PurchaseOrderComposite purchaseOrder)
            : base(purchaseOrder)
        {
            this._purchaseOrder = purchaseOrder;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            return new ValidationResultList(operation, this._purchaseOrder);
        }
    }
}
