using System;
using System.Collections.Generic;
using Zenlavo.BusinessLogic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Eepayi data validator class
    /// </summary>
    public class EEPAYIValidator : AbstractDataValidator
    {
        /// <summary>
        /// EEPAYI object to be validated
        /// </summary>
        private EEPAYI _eepayi;

        /// <summary>
        /// Constructs an EEPAYIvalidator
        /// </summary>
        /// <param name="eepayi">EEPAYI object to be validated</param>
        public EEPAYIValidator(EEPAYI eepayi)
            : base(eepayi)
        {
            _eepayi = eepayi;
        }

        /// <summary>
        /// Validate the EEPAYI record
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _eepayi);
            // Only blankness is checked, and whitespace-only numbers fail. Format and length of
            // the account and routing numbers are not validated here.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (String.IsNullOrWhiteSpace(_eepayi.ActNum))
                {
                    results.AddResult("ActNum", "Account Number cannot be blank.");
                }
                if (String.IsNullOrWhiteSpace(_eepayi.TRNumber))
                {
                    results.AddResult("TRNumber", "Routing number cannot be blank.");
                }
            }

            // Base results are merged last for every operation.
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
