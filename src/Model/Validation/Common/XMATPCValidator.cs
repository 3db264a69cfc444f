/*
 * Validates XMATPC records on insert and update; save and delete get only base validation. An
 * insert needs a Pr_Code with no stored record, and an update needs one that exists. MaterialType
 * must be at most 30 characters and must match a known material type. If it does not match and
 * DeductCapacity is set, a further error is added.
 */
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Validation.Common
{
    public class XMATPCValidator : AbstractDataValidator
    {
        private XMATPC _xmatpc;

        public XMATPCValidator(XMATPC xmatpc)
            : base(xmatpc)
        {
            this._xmatpc = xmatpc;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _xmatpc);

            if (operation == ModelOperation.Insert || operation == ModelOperation.Update)
            {
                // Whether a record is already stored for this Pr_Code decides the insert and
                // update rules below.
                XMATPC existingXMATPC = XMATPC.Get(_xmatpc.Pr_Code);

                if (operation == ModelOperation.Insert && existingXMATPC != null)
                {
                    results.AddResult("Pr_Code", "Invalid pr code");
                }

                else if (operation == ModelOperation.Update && existingXMATPC == null)
                {
                    results.AddResult("Pr_Code", "Invalid pr code");
                }


                // A null MaterialType passes the length check but is still passed to
                // GetMatchingMaterialTypeString.
                if (_xmatpc.MaterialType != null && _xmatpc.MaterialType.Length > 30)
                {
                    results.AddResult("MaterialType", "Material Type can't be 30+ characters");
                }

                if (Zenlavo.Model.Common.XMATTYPE.GetMatchingMaterialTypeString(_xmatpc.MaterialType) == null)
                {
                    results.AddResult("MaterialType", "Material Type not found");
                    // An unmatched type with DeductCapacity set gets a second error under
                    // MaterialType.
                    if (_xmatpc.DeductCapacity) results.AddResult("MaterialType", "Material Type not found Deduct Capacity must be false");
                }

            }

            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
