using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// JobCategory data validator class
    /// </summary>
    public class JobCategoryValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// Job Category object to be validated
        /// </summary>
        private JobCategory _jobCategory;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a JobCategoryValidator
        /// </summary>
        /// <param name="jobCategory">Job Category object to be validated</param>
        public JobCategoryValidator(JobCategory jobCategory) : base(jobCategory)
        {
            _jobCategory = jobCategory;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the Job Category instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _jobCategory);

            // Only the save operations are checked; Delete goes straight to the base validator.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // A whitespace-only description passes this check because IsNullOrEmpty is used.
                if (string.IsNullOrEmpty(_jobCategory.Description))
                {
                    results.AddResult("Description", "Job Category description can not be blank or null.");
                }
                // Exact, case-sensitive matches on the two reserved values are rejected. Other
                // spellings are accepted.
                if (_jobCategory.Description == "-NONE-" || _jobCategory.Description == "NONE")
                {
                    results.AddResult("Description", "Job Category cannot have a value less than or equal to \"- NONE -\". Select an alternative Job Category Description.");
                }
            }

            // Base results are appended after the description rules.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion IDataValidator Implementations
    }
}
