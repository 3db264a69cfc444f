/*
 * Adds no checks of its own to a SupplierComposite. The Insert, Update and Save region and the
 * else branch are both empty, so every operation returns a list holding only the base validator's
 * results for this record.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class SupplierCompositeValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.SupplierComposite _supplierComposite;

        public SupplierCompositeValidator(Zenlavo.Model.Composite.SupplierComposite supplierComposite) : base(supplierComposite)
        {
            _supplierComposite = supplierComposite;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _supplierComposite);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                #endregion "Model Validation"
            }
            else
            {
                
            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
