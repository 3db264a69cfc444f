using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a PersonnelDept before it is written; field checks run only for Insert, Update and
    /// Save, and every failure is collected rather than stopping at the first.
    /// </summary>
    public class PersonnelDeptValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        PersonnelDept _personnelDept;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public PersonnelDeptValidator(PersonnelDept personnelDept)
            : base(personnelDept) 
        {
            _personnelDept = personnelDept;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            // The result list is tied to the operation and the record, so callers can tell which
            // save produced each message.
            ValidationResultList validationResults = new ValidationResultList(operation, _personnelDept);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                //used if the update is attempting to change a system generating indentity column (SeqNum in this case)
                if (_personnelDept.SeqNum == 0 && _personnelDept.ExistsInDatabase)
                {
                    // A record already in the database must keep its SeqNum; a new record may
                    // still carry 0 because the database assigns it.
                    validationResults.AddResult("SeqNum", "SeqNum can not be updated to 0.");
                }
                if (string.IsNullOrEmpty(_personnelDept.Department))
                {
                    validationResults.AddResult("Department", "Department description is empty.");
                }
                // Zero is an accepted Sub code; only negative values are reported.
                if (_personnelDept.Sub < 0)
                {
                    validationResults.AddResult("Sub", "Sub code can not be less than 0.");
                }
            }

            // Base checks are merged last, so field messages from this class come before the base
            // messages.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
