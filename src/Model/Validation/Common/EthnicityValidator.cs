/*
 * Rejects Ethnicity records whose description is missing or equals a reserved placeholder, for
 * insert, update and save; base results are appended for every operation.
 */
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Ethnicity data validator class
    /// </summary>
    public class EthnicityValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// Ethnicity object to be validated
        /// </summary>
        private Ethnicity _ethnicity;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a EthnicityValidator
        /// </summary>
        /// <param name="ethnicity">Ethnicity object to be validated</param>
        public EthnicityValidator(Ethnicity ethnicity) : base(ethnicity)
        {
            // The typed field lets Validate read Description without casting the object held by
            // the base.
            _ethnicity = ethnicity;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the Ethnicity instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _ethnicity);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // IsNullOrEmpty lets a description made only of spaces through this check.
                if (string.IsNullOrEmpty(_ethnicity.Description))
                {
                    results.AddResult("Description", "Ethnicity description can not be blank or null.");
                }
                // The comparison is exact and case-sensitive, so "-NONE-" and "NONE" fail, while
                // "none" or "- NONE -" pass. A null description fails only the check above, since
                // null equals neither string.
                if (_ethnicity.Description == "-NONE-" || _ethnicity.Description == "NONE")
                {
                    results.AddResult("Description", "Ethnicity cannot have a value less than or equal to \"- NONE -\". Select an alternative Ethnicity Description.");
                }
            }

            // The base checks run for every operation, including delete, where no description
            // rules apply.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion IDataValidator Implementations
    }
}
