using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates local withholding for a worker; checks apply only to Insert, Update and Save.
    /// </summary>
    public class PersonnelLocalValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        PersonnelLocal _personnelLocal;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public PersonnelLocalValidator(PersonnelLocal personnelLocal)
            : base(personnelLocal) 
        {
            _personnelLocal = personnelLocal;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _personnelLocal);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (string.IsNullOrEmpty(_personnelLocal.State_Subst))
                {
                    validationResults.AddResult("State_Subst", "Please specify a state.");
                }
                // A zero or negative code adds this message and is still passed to the
                // chart-of-accounts checks below, so one bad code can yield several "Act"
                // messages.
                if (_personnelLocal.Act <= 0)
                {
                    validationResults.AddResult("Act", "Account code can not be zero.");
                }
                // The number is passed as text because the chart lookups take a string code.
                if (!ChtActs.IsActCodeValid(_personnelLocal.Act.ToString()))
                {
                    validationResults.AddResult("Act", "Please specify a valid account code.");
                }
                // A valid code can still be rejected here when it is an accounts receivable
                // account.
                if (ChtActs.IsAccountsReceivableAccountCode(_personnelLocal.Act.ToString()))
                {
                    validationResults.AddResult("Act", "Can not use AR account for local withholding.");
                }
                // Zero is an accepted rate; only negative values are reported.
                if (_personnelLocal.Rate < 0)
                {
                    validationResults.AddResult("Rate", "Please specify a rate.");
                }
                if (_personnelLocal.Depend < 0)
                {
                    validationResults.AddResult("Depend", "Dependents value can not be less than zero.");
                }
            }

            // Base checks are merged after the field checks.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
