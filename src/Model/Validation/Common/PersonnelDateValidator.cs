/*
 * Validates a PersonnelDate record for insert, update and save. SeqNum must be nonzero, and each
 * of four license groups (contractor, specialty, self insurance, workman compensation) must pass
 * its own check on the record. The group checks are methods of PersonnelDate, and this class only
 * reacts when one returns false. Base results follow for every operation.
 */
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// PersonnelDate data validator class
    /// </summary>
    public class PersonnelDateValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// PersonnelDate object to be validated
        /// </summary>
        private PersonnelDate _personnelDate;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a PersonnelDateValidator
        /// </summary>
        /// <param name="personnelDate">PersonnelDate object to be validated</param>
        public PersonnelDateValidator(PersonnelDate personnelDate) : base(personnelDate)
        {
            // The typed field lets Validate call the license-check methods on the record.
            _personnelDate = personnelDate;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the PersonnelDate instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _personnelDate);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Zero is the only value rejected here; negative values pass.
                if (_personnelDate.SeqNum == 0)
                {
                    results.AddResult("SeqNum", "SeqNum has invalid value of 0.");
                }
                // A failed group adds three results at once, for its text, begin and end fields,
                // whichever of them caused the failure. Every field in the group is therefore
                // marked.
                if (!_personnelDate.IsContractorLicenseValid())
                {
                    results.AddResult("ContractorLic", "Contractor License information can not be blank.");
                    results.AddResult("ContractorLicBegin", "Contractor License begin date can not be null.");
                    results.AddResult("ContractorLicEnd", "Contractor License end date can not be null.");
                }

                // Each group is checked on its own, so four failed groups plus a zero SeqNum give
                // 13 results.
                if (!_personnelDate.IsSpecialityLicenseValid())
                {
                    results.AddResult("SpecialtyLic", "Specialty License information can not be blank.");
                    results.AddResult("SpecialtyLicBegin", "Specialty License begin date can not be null.");
                    results.AddResult("SpecialtyLicEnd", "Specialty License end date can not be null.");
                }

                if (!_personnelDate.IsSelfInsuranceLicenseValid())
                {
                    results.AddResult("SelfInsCert", "Self Insurance information can not be blank.");
                    results.AddResult("SelfInsCertBegin", "Self Insurance begin date can not be null.");
                    results.AddResult("SelfInsCertEnd", "Self Insurance end date can not be null.");
                }

                if (!_personnelDate.IsWorkmanCompensationLicenseValid())
                {
                    results.AddResult("WorkCompPolicy", "Workman Compensation information can not be blank.");
                    results.AddResult("WorkCompPolicyBegin", "Workman Compensation begin date can not be null.");
                    results.AddResult("WorkCompPolicyEnd", "Workman Compensation end date can not be null.");
                }
            }

            // Base results are appended after the license results for every operation.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion IDataValidator Implementations

    }
}
