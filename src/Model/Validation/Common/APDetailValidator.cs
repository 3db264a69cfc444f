/*
 * Validates an AP detail line before an insert, update or save. It checks that the line's store
 * exists and is active, that its account code is in the chart of accounts and active, that the
 * amount is non-zero, and one GST code case. Each failure is added to a single result list under
 * the property's name. The base validator's results are appended last for every operation,
 * including operations that get no checks here.
 */
#region Directives
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class APDetailValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.APDetail _apDetail;
        #endregion

        #region Methods
        #region Instance
        public APDetailValidator(Zenlavo.Model.Common.APDetail apDetail)
            : base(apDetail) {
            _apDetail = apDetail;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _apDetail);
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save)) {
                // A missing store and an inactive store give different messages, so this pair adds
                // at most one Store_Loc result.
                Store store = Store.GetByStoreNumber(_apDetail.Store_Loc);
                if (store == null)
                    results.AddResult("Store_Loc", "Store does not exist");
                else if (store.InActive) 
                    results.AddResult("Store_Loc", "Store is not active");

                // ChtActs.Get first resolves the raw Act value, and AccountCode.Get looks up that
                // result; both messages quote the raw Act value.
                AccountCode actCode = AccountCode.Get(ChtActs.Get(_apDetail.Act));
                if (actCode == null)
                    results.AddResult("Act", "Account code does not exist in chart of accounts: "+_apDetail.Act);
                else if (!actCode.Active)
                    results.AddResult("Act", "Account code is not active: " + _apDetail.Act);

                if (_apDetail.Amt == 0)
                    results.AddResult("Amt", "Amount cannot be zero");

                // A GST result is added only when the sequence number is zero and ResolveGSTCode
                // still returns a non-blank code for it.
                if (!string.IsNullOrWhiteSpace(GSTCodes.ResolveGSTCode(_apDetail.GSTCodeSeqNum)) && _apDetail.GSTCodeSeqNum==0)
                    results.AddResult("GSTCodeSeqNum", "GST Code cannot be blank");
            }
            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }

}
