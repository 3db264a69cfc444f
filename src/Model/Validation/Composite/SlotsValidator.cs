/*
 * Has no rules of its own for Slots. Both branches of the operation test are empty, so for any
 * operation the returned list holds only what base.Validate reports for the same record.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Composite
{
    public class SlotsValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.Slots _slots;

        public SlotsValidator(Zenlavo.Model.Composite.Slots slots) : base(slots)
        {
            _slots = slots;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _slots);

#pragma warning disable 0219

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
