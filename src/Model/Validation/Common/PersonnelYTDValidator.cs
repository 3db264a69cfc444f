using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates year-to-date totals for a worker; the only field rule is on the identity column.
    /// </summary>
    public class PersonnelYTDValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        PersonnelYTD _personnelYTD;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public PersonnelYTDValidator(PersonnelYTD personnelYTD)
            : base(personnelYTD) 
        {
            _personnelYTD = personnelYTD;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _personnelYTD);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                //used if the update is attempting to change a system generating indentity column (SeqNum in this case)
                if (_personnelYTD.SeqNum == 0 && _personnelYTD.ExistsInDatabase)
                {
                    // A stored record must keep its SeqNum; a new record may carry 0 because the
                    // database assigns it.
                    validationResults.AddResult("SeqNum", "Seqnum can not be updated to 0.");
                }
            }

            // Base checks are merged after the field checks and run for every operation.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
