using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is responsible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class GroupDetailValidator : AbstractDataValidator {
        #region Fields
       private Zenlavo.Model.Common.GroupDetail _groupDetail;
        #endregion

        #region Methods
        #region Instance
        public GroupDetailValidator(Zenlavo.Model.Common.GroupDetail groupDetail)
            : base(groupDetail) {
            _groupDetail = groupDetail;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _groupDetail);
            // Only inserts are checked; updates and deletes always pass.
            if (operation == ModelOperation.Insert) {
                // The header must refer to an order.
                if(!Order.IsAOrder(_groupDetail.HeaderSeqNum))
                    results.AddResult("HeaderSeqNum", "Group Detail is not an order");
                // An order may belong to only one billing group.
                if (Zenlavo.Model.Common.GroupDetail.IsGroupDetail(_groupDetail.HeaderSeqNum))
                    results.AddResult("HeaderSeqNum", "Order is already in billing  group");
            }
            // The base validator is never called for group details.
            return results;
        }
        #endregion
        #endregion
    }
}
