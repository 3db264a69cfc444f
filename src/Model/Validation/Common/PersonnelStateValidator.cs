using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates state withholding for a worker; checks apply only to Insert, Update and Save.
    /// </summary>
    public class PersonnelStateValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        PersonnelState _personnelState;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public PersonnelStateValidator(PersonnelState personnelState)
            : base(personnelState) 
        {
            _personnelState = personnelState;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _personnelState);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                //used if the update is attempting to change a system generating indentity column (SeqNum in this case)
                if (_personnelState.SeqNum == 0 && _personnelState.ExistsInDatabase)
                {
                    // A record already in the database must keep its SeqNum; new records may carry
                    // 0 until the database assigns one.
                    validationResults.AddResult("SeqNum", "Seqnum can not be updated to 0.");
                }
                if (string.IsNullOrEmpty(_personnelState.State_Subst))
                {
                    validationResults.AddResult("State_Subst", "State Code can not be blank.");
                }
                // One withholding row per worker and state; this query runs even when the state is
                // blank, so a blank state can also give a duplicate message.
                if (!_personnelState.IsUniqueStateWithholding())
                {
                    validationResults.AddResult("State_Subst", "This Worker already has Taxes defined for this State.");
                }
                // Zero or negative codes are reported here and still go through the chart checks,
                // which may add further "Act" messages.
                if (_personnelState.Act <= 0)
                {
                    validationResults.AddResult("Act", "Account Code can not be zero.");
                }
                if (!ChtActs.IsActCodeValid(_personnelState.Act.ToString()))
                {
                    validationResults.AddResult("Act", "Please specify a valid account code.");
                }
                // Accounts receivable accounts are refused for withholding even when the code
                // itself is valid.
                if (ChtActs.IsAccountsReceivableAccountCode(_personnelState.Act.ToString()))
                {
                    validationResults.AddResult("Act", "Can not use AR account for state withholding.");
                }
            }

            // Base checks are merged after the field checks.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
