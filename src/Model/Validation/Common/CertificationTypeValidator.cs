/*
 * Keeps CertificationType descriptions unique. On Insert, any match found by GetMatch on the
 * description is an error. On Save, a match is an error only when its SeqNum differs from this
 * record's, so saving a record over itself passes. Update, Delete and other operations return the
 * list with no results added, and base validation is not called.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class CertificationTypeValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.CertificationType _certificationType;

        public CertificationTypeValidator(Zenlavo.Model.Common.CertificationType certificationType) : base(certificationType)
        {
            _certificationType = certificationType;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _certificationType);

            if (operation == ModelOperation.Save || operation == ModelOperation.Insert)
            {
                // Example: saving SeqNum 5 with a description held by SeqNum 5 finds itself and
                // passes, while the same description held by SeqNum 7 fails.
                CertificationType exists = CertificationType.GetMatch(_certificationType.Description);

                if (operation == ModelOperation.Insert && exists != null)
                {
                    retVal.AddResult("_certificationType", "Certification Type must be unique");
                }
                else if (operation == ModelOperation.Save && exists != null && exists.SeqNum != _certificationType.SeqNum)
                {
                    retVal.AddResult("Description", "Certification Type must be unique");
                }
            }

            return retVal;
        }
    }
}
