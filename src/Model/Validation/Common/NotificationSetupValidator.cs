/*
 * Requires a notification name and a method on NotificationSetUp records being inserted, updated
 * or saved. Each blank field adds its own result, and the base validator's results are appended
 * for every operation.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// NotificationSetup data validator class
    /// </summary>
    public class NotificationSetupValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// NotificationSetup object to be validated
        /// </summary>
        private NotificationSetUp _notificationSetup;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a NotificationSetupValidator
        /// </summary>
        /// <param name="notificationSetup">NotificationSetup object to be validated</param>
        public NotificationSetupValidator(NotificationSetUp notificationSetup) : base(notificationSetup)
        {
            // The typed field gives Validate access to the two required properties.
            _notificationSetup = notificationSetup;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the NotificationSetup instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            // An empty list after both checks means neither field failed here.
            ValidationResultList results = new ValidationResultList(operation, _notificationSetup);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Whitespace-only names fail as well as null and empty ones.
                if (String.IsNullOrWhiteSpace(_notificationSetup.NotificationName))
                {
                    results.AddResult("NotificationName", "Notification Name is required.");
                }

                // The method is checked only for presence; this class consults no list of allowed
                // methods.
                if (String.IsNullOrWhiteSpace(_notificationSetup.NotificationMethod))
                {
                    results.AddResult("NotificationMethod", "Notification Method is required.");
                }
            }

            // This runs for delete too, where only the base rules apply.
            results.AddResults(base.Validate(operation));

            return results;
        }
        #endregion IDataValidator Implementations
    }
}
