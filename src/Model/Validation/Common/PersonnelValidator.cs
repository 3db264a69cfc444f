using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a worker record; checks apply only to Insert, Update and Save.
    /// </summary>
    public class PersonnelValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        Personnel _personnel;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public PersonnelValidator(Personnel personnel)
            : base(personnel) 
        {
            _personnel = personnel;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _personnel);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // The email rule lives on the model; this only reports its result under the
                // "EMail" field.
                if (!_personnel.IsEmailValid())
                {
                    validationResults.AddResult("EMail", "Invalid email supplied.");
                }
                if (string.IsNullOrEmpty(_personnel.LastName))
                {
                    validationResults.AddResult("LastName", "Last Name can not be blank.");
                }
                if (string.IsNullOrEmpty(_personnel.SS_Number))
                {
                    validationResults.AddResult("SS_Number", "Social Security Number can not be blank.");
                }
                // Uniqueness is per tax type, so the same SSN may exist once for each type;
                // passing SeqNum lets the worker's own row be ignored on update.
                if (!_personnel.IsWorkerUnique(_personnel.SeqNum, _personnel.SS_Number, _personnel.TaxTypeEnum))
                {
                    // The tax type name in the message shows which kind of worker already holds
                    // the number.
                    validationResults.AddResult("SS_Number", string.Format("Duplicate SSN already used by another {0}.", _personnel.TaxTypeEnum.ToString()));
                }
                // The worker ID rule is delegated to the model; the message reports the ID that
                // clashed.
                if (!_personnel.IsWorkerIDValid())
                {
                    validationResults.AddResult("WorkerID", string.Format("Worker ID {0} already in use by another worker.", _personnel.WorkerID.ToString()));
                }
            }

            // Base checks are merged after the field checks.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
