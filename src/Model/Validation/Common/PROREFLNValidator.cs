/*
 * Rejects a PROREFLN on insert, update or save when its invoice number is blank or its line number
 * is zero, then adds the base validator's results.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Validation.Common
{
    public class PROREFLNValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        PROREFLN _proRefLN;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public PROREFLNValidator(PROREFLN proRefLN)
            : base(proRefLN) 
        {
            _proRefLN = proRefLN;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _proRefLN);

            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Whitespace-only invoice numbers also count as blank.
                if (string.IsNullOrWhiteSpace(_proRefLN.Inv_Num))
                {
                    validationResults.AddResult("Inv_Num", "Cannot be blank");
                }

                // Only the value 0 is rejected here. No range check is made on other values.
                if (_proRefLN.Line_Num == 0)
                {
                    validationResults.AddResult("Line_Num", "Cannot be 0");
                }
                
            }
            // Runs for every operation, so Delete and any other operation still get the base
            // checks.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
