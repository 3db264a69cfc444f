using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Class is responsible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class SoftResvValidator : AbstractDataValidator
    {
        #region Fields
        private Zenlavo.Model.Common.SoftResv _softResv;
        #endregion

        #region Methods
        #region Instance
        public SoftResvValidator(Zenlavo.Model.Common.SoftResv softResv)
            : base(softResv)
        {
            _softResv = softResv;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = base.Validate(operation);
            if (operation == ModelOperation.Insert || operation == ModelOperation.Update)
            {
                // Inventory must exist for the product code, roll number and item sequence.
                if (!Zenlavo.Model.Composite.Inventory.Exists(_softResv.PR_Code, _softResv.Roll_Num, _softResv.ItemSeqNum))
                    results.AddResult("Inventory", "Could not find inventory");
                // Both dates are required; if either is missing, no date rule is checked.
                if (_softResv.Beg_Date != null && _softResv.Exp_Date != null)
                {
                    // Equal begin and end dates are accepted.
                    if (_softResv.Exp_Date < _softResv.Beg_Date)
                        results.AddResult("Exp_Date", "End date must be greater than begin date");
                    // Future-date rules apply only on insert, so existing holds can still be
                    // updated after they start.
                    if (operation == ModelOperation.Insert)
                    {
                        // A hold may begin today but must end after today.
                        if (_softResv.Beg_Date < Zenlavo.Model.Types.Date.Now)
                            results.AddResult("Beg_Date", "Begin date must be greater than or equal to today");
                        if (_softResv.Exp_Date <= Zenlavo.Model.Types.Date.Now)
                            results.AddResult("Exp_Date", "End date must be greater than today");
                    }
                }
                else
                    results.AddResult("Begin Date/End Date", "You must provide a begin date and end date");
            }
            // The base validator results are included above.
            return results;
        }
        #endregion
        #endregion
    }
}
