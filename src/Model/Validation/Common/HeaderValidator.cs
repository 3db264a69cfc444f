/*
 * Checks an order Header against system settings and the invoice table before insert or update. On
 * update it applies only the ship-to city check, when the configuration requires it, and the
 * non-blank invoice number. On insert it adds a uniqueness query for order and web-order invoice
 * numbers and two date rules. The invoice date must not precede the configured journal date. It
 * must also not be later than the earliest existing 'A' or 'C' row with the same number. Save and
 * delete get no rules here, and base results are appended for every operation.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Header data validator class
    /// </summary>
    public class HeaderValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// Header object to be validated
        /// </summary>
        private Header _header;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a HeaderValidator
        /// </summary>
        /// <param name="header">Header object to be validated</param>
        public HeaderValidator(Header header) : base(header)
        {
            _header = header;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the Header instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _header);

            if (operation == ModelOperation.Insert || operation == ModelOperation.Update)
            {
                // The city is required only when the order-entry setting is on; the lookup itself
                // is done by County.CheckShipExists.
                if (DbLogon.SystemConfiguration.OrderEntry.RequireShipToCityFromCityList)
                {
                    using (var sqlCmd = DbLogon.SqlCommand)
                    {
                        if (!County.CheckShipExists(_header.Job_City))
                        { results.AddResult("Job_City", "Ship To City is either missing or not a valid entry"); }
                    }
                }
            }

            if (operation == ModelOperation.Insert || operation == ModelOperation.Update)
            {
                // Whitespace-only invoice numbers fail as well as empty ones.
                if (string.IsNullOrWhiteSpace(_header.Inv_Num))
                {
                    results.AddResult("Inv_Num", "Invoice number cannot be blank");
                }
            }

            if (operation == ModelOperation.Insert)
            {
                // Only orders and web orders are checked for an existing number; other header
                // kinds skip the count.
                if (_header.IsOrder || _header.IsWebOrder)
                {
                    using (var sqlCmd = DbLogon.SqlCommand)
                    {
                        // This counts rows with the same number whose Inv_Type is blank or 'W'.
                        // The number is bound as a parameter, and NOLOCK lets the count include
                        // uncommitted rows.
                        sqlCmd.CommandText = "SELECT COUNT(*) FROM [dbo].[" + Header.TABLE + "] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum AND [Inv_Type] IN (' ','W')";
                        SqlHelper.AddWithValue(sqlCmd, "@InvNum", _header.Inv_Num);
                        var count = SqlHelper.ExecuteScalar<int>(sqlCmd, 0);
                        if (count > 0) { results.AddResult("Inv_Num", "Invoice number already in use"); }
                    }
                }

                // When no journal date is configured, this lower bound is skipped, so a null
                // Inv_Date can be caught only by the query below.
                var storeDate = DbLogon.SystemConfiguration.AccountingSettings.JournalDate;
                bool invalidDate = false;
                if (storeDate != null)
                {
                    if (_header.Inv_Date == null || _header.Inv_Date < storeDate)
                    { results.AddResult("Inv_Date", "Invalid invoice date"); invalidDate = true; }
                }
                // The flag limits this part to one date failure: once the date is below the
                // journal date, the second query is not run.
                if (!invalidDate)
                {
                    using (var sqlCmd = DbLogon.SqlCommand)
                    {
                        // TOP 1 with ORDER BY picks the earliest 'A' or 'C' date for this number.
                        // If that row is dated the 5th, a new header dated the 7th fails, while
                        // one dated the 5th or earlier passes.
                        sqlCmd.CommandText = "SELECT TOP 1 [Inv_Date] FROM [dbo].[" + Header.TABLE + "] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum AND [Inv_Type] IN ('A','C') ORDER BY [Inv_Date]";
                        SqlHelper.AddWithValue(sqlCmd, "@InvNum", _header.Inv_Num);
                        var invoicedate = SqlHelper.ExecuteScalar<Date>(sqlCmd, null);
                        // When no matching row exists, the scalar is null and this date rule adds
                        // nothing.
                        if (invoicedate != null)
                            if (_header.Inv_Date == null || invoicedate < _header.Inv_Date)
                            { results.AddResult("Inv_Date", "Invalid invoice date"); }
                    }
                }
            }

            // Base results are appended for every operation, after the header rules.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion IDataValidator Implementations
    }
}
