/*
 * Validates an estimate record. Insert and update require an invoice number and, when the
 * city-list setting is on, a ship-to city the County lookup accepts. Insert also queries the
 * estimate table for an existing row with the same number. It then checks the invoice date against
 * the accounting journal date and against the earliest A or C row with that number. The queries
 * read WITH(NOLOCK), so they can see uncommitted rows. The base validator's results are appended
 * for every operation.
 */
#region Directives
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Data.SqlClient;
#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class EstimateValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.Estimate _estimate;
        #endregion

        #region Methods
        #region Instance
        public EstimateValidator(Zenlavo.Model.Common.Estimate estimate)
            : base(estimate) {
            _estimate = estimate;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _estimate);
            if (operation == ModelOperation.Insert || operation == ModelOperation.Update) {
                // The city check runs only when RequireShipToCityFromCityList is set; otherwise
                // any Job_City passes.
                if (Database.DbLogon.SystemConfiguration.OrderEntry.RequireShipToCityFromCityList) {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                        if (!Zenlavo.Model.Common.County.CheckShipExists(_estimate.Job_City))
                            results.AddResult("Job_City", "Ship To City is either missing or not a valid entry");
                    }
                }

                if (string.IsNullOrWhiteSpace(_estimate.Inv_Num))
                    results.AddResult("Inv_Num", "Invoice number cannot be blank");
            }
            if (operation == ModelOperation.Insert) {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                    // Any count above zero means the quote number is taken. The table name comes
                    // from the Estimate.TABLE constant, while the number is passed as a parameter.
                    cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[" + Model.Common.Estimate.TABLE + "] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum";
                    SqlHelper.AddWithValue(cmd, "@InvNum", _estimate.Inv_Num);
                    if (SqlHelper.ExecuteScalar<int>(cmd, 0) > 0)
                        results.AddResult("Inv_Num", "Quote number already in use");
                }
                Date journalDate = Database.DbLogon.SystemConfiguration.AccountingSettings.JournalDate;
                // When a journal date is set, a missing invoice date fails, and so does one before
                // the journal date; for example, journal date 1 March and invoice date 28 February
                // fails. With no journal date this test is skipped.
                if (journalDate != null && (_estimate.Inv_Date == null || _estimate.Inv_Date < journalDate)) {
                    results.AddResult("Inv_Date", "Invalid invoice date");
                }
                else {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
                        // Runs only when the journal-date test passed. It fetches the earliest
                        // Inv_Date among rows with this number and Inv_Type A or C. If such a row
                        // exists, the estimate's date must be present and not later than that
                        // date. For example, an A row dated 5 May rejects an insert dated 6 May
                        // but accepts one dated 5 May.
                        cmd.CommandText = "SELECT TOP 1 [Inv_Date] FROM [dbo].[" + Model.Common.Estimate.TABLE + "] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum AND [Inv_Type] IN ('A','C') ORDER BY [Inv_Date]";
                        SqlHelper.AddWithValue(cmd, "@InvNum", _estimate.Inv_Num);
                        Date cDate = SqlHelper.ExecuteScalar<Date>(cmd, null);
                        if (cDate != null) {
                            if (_estimate.Inv_Date == null || cDate < _estimate.Inv_Date)
                                results.AddResult("Inv_Date", "Invalid invoice date");
                        }
                    }
                }
            }
            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }
}
