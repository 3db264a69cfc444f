/*
 * Validates an accounts payable record on insert, update or save. It checks the supplier's
 * presence, existence and activity, the invoice number, the due date rules and whether the invoice
 * date falls in a closed GL period. Some checks compare the current value with the value
 * GetBackingFieldValue returns, so an update is challenged only on the fields it changed. The base
 * validator's results are appended last.
 */
#region Directives
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class ActsPayValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.ActsPay _actsPay;

        #endregion

        #region Methods
        #region Instance
        public ActsPayValidator(Zenlavo.Model.Common.ActsPay actsPay)
            : base(actsPay) {
            _actsPay = actsPay;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _actsPay);
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save)) {
                if (string.IsNullOrWhiteSpace(_actsPay.Supplier))
                    results.AddResult("Supplier", "Invalid supplier");
                // The lookup runs even when Supplier is blank, so a blank supplier can get both
                // "Invalid supplier" and "Supplier must be in supplier file."
                Supplier supplier = Supplier.Get(_actsPay.Supplier);
                // An inactive supplier is rejected only on insert; updates and saves are not
                // blocked by this rule.
                if (supplier != null && !supplier.Active && operation == ModelOperation.Insert)
                    results.AddResult("Supplier", "Supplier not active");
                // On update, the supplier-file check runs only when Supplier differs from its
                // backing value, which falls back to an empty string. Insert and save always run
                // the check, so an update that leaves the supplier unchanged skips it.
                if (operation!=ModelOperation.Update || _actsPay.Supplier!=_actsPay.GetBackingFieldValue<String>("Supplier", "")) {
                    if (supplier == null || string.IsNullOrWhiteSpace(supplier.Description))
                        results.AddResult("Supplier", "Supplier must be in supplier file.");
                }

                if (string.IsNullOrWhiteSpace(_actsPay.Inv_Num))
                    results.AddResult("Inv_Num", "Invalid invoice number");
                // Paid and void payables may have no due date; any other status must have one.
                if (!Utilities.Inlist(_actsPay.StatusFlag,PayableStatus.Paid,PayableStatus.Void) && _actsPay.Due_Date == null)
                    results.AddResult("Due_Date", "Must have a due date");
                if (_actsPay.Inv_Date > _actsPay.Due_Date)
                    results.AddResult("Inv_Date", "Cannot have a due date that is before the invoice date");
                // A closed-period invoice date blocks an insert. It blocks an update only when
                // Inv_Date differs from its backing value, and it never blocks a save.
                if (Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(_actsPay.Inv_Date))
                    if (operation==ModelOperation.Insert || (operation==ModelOperation.Update && _actsPay.Inv_Date!=_actsPay.GetBackingFieldValue<Types.Date>("Inv_Date",null)))
                    results.AddResult("Inv_Date", "Cannot have a invoice date in a closed GL period");
            }

            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }

}
