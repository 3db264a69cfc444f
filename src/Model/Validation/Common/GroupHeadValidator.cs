/*
 * Validates a billing group header. On insert, the primary invoice must be an order that is not
 * already in a billing group, and the description must not already be in use. On update, a project
 * number is required. Every operation, delete included, requires a non-blank description.
 * base.Validate is not called, so the list holds only these checks.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
using System;

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is responsible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class GroupHeadValidator : AbstractDataValidator {
        #region Fields
          private Zenlavo.Model.Common.GroupHead _groupHead;
        #endregion

        #region Methods
        #region Instance
        public GroupHeadValidator(Zenlavo.Model.Common.GroupHead groupHead)
            : base(groupHead) {
            _groupHead = groupHead;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _groupHead);
            if (operation == ModelOperation.Insert) {
                // The two PrimaryInvoice checks run independently, so one invoice can collect both
                // results.
                if(!Order.IsAOrder(_groupHead.PrimaryInvoice))
                    results.AddResult("PrimaryInvoice", "Only orders can be added to billing group");
                if(BillingGroup.IsInBillingGroup(_groupHead.PrimaryInvoice))
                    results.AddResult("PrimaryInvoice", "Invoice in already in a billing group");
                // Description uniqueness is checked only on insert; an update that changes the
                // description is not compared with other groups here.
                if(Zenlavo.Model.Common.GroupHead.GroupDescriptionExists(_groupHead.Description))
                    results.AddResult("Description", "Description already in use");
            }
            else if (operation == ModelOperation.Update) {
                if(String.IsNullOrWhiteSpace(_groupHead.ProjectNo))
                    results.AddResult("ProjectNo", "Project number cannot be blank");
            }
            if (String.IsNullOrWhiteSpace(_groupHead.Description))
                results.AddResult("Description", "Description cannot be blank");
            return results;
        }
        #endregion
        #endregion
    }
}
