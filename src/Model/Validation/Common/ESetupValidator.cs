using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// ESetup data validator class
    /// </summary>
    public class ESetupValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// ESetup object to be validated
        /// </summary>
        private ESetup _esetup;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a ESetupValidator
        /// </summary>
        /// <param name="esetup">ESetup object to be validated</param>
        public ESetupValidator(ESetup esetup) : base(esetup)
        {
            _esetup = esetup;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the Esetup instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _esetup);

            // Blank-name checking applies only to Insert, Update and Save, so a Delete is never
            // stopped by this rule.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Whitespace-only names are rejected as well as null and empty ones.
                if (string.IsNullOrWhiteSpace(_esetup.BusName))
                {
                    results.AddResult("BusName", "BusName cannot be blank or null.");
                }
            }

            // Inherited checks are appended after the name rule.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion IDataValidator Implementations
    }
}
