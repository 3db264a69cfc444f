/*
 * Validates Manufacturer names. The name must be non-blank for every operation, including delete.
 * It must also be unique in the Manufacturer table, checked with a count query whose form depends
 * on the operation. Insert counts any row with the same name, while update and save leave out the
 * row's own SeqNum. Base results follow.
 */
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Manufacturer Name data validator class
    /// </summary>
    public class ManufacturerValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// Manufacturer object to be validated
        /// </summary>
        private Manufacturer _manufacturer;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a ManufacturerValidator
        /// </summary>
        /// <param name="manufacturer">Manufacturer object to be validated</param>
        public ManufacturerValidator(Manufacturer manufacturer) : base(manufacturer)
        {
            // The typed field gives Validate access to Manf and SeqNum.
            _manufacturer = manufacturer;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the Manufacturer instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _manufacturer);

            // This check has no operation guard, so deleting a row with a blank name also reports
            // it.
            if (string.IsNullOrWhiteSpace(_manufacturer.Manf))
            {
                results.AddResult("Manf", "Manufacturer name can not be blank or null.");
            }

            // An inserted row has no stored row of its own, so any existing match counts as a
            // duplicate.
            if (Utilities.Inlist(operation, ModelOperation.Insert))
            {
                using (var sqlCmd = DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = "Select Count(*) from [Manufacturer] Man where Man.[Manufacturer] = @Manf";
                    SqlHelper.AddWithValue(sqlCmd, "@Manf", _manufacturer.Manf);
                    // Equality follows the column's collation in the database, so whether names
                    // differing only in case count as duplicates depends on that collation.
                    if ((int)sqlCmd.ExecuteScalar() > 0)
                    {
                        results.AddResult("Manf", "A manufacturer with that name already exists, duplicates are not allowed.");
                    }
                }
            }

            if (Utilities.Inlist(operation, ModelOperation.Update, ModelOperation.Save))
            {
                using (var sqlCmd = DbLogon.SqlCommand)
                {
                    // If row 12 keeps a name held only by row 12, the count is 0 and the check
                    // passes. If row 30 also holds that name, the count is 1 and the check fails.
                    sqlCmd.CommandText = "Select Count(*) from [Manufacturer] Man where Man.[Manufacturer] = @Manf and Seqnum <> @Seqnum";
                    SqlHelper.AddWithValue(sqlCmd, "@Manf", _manufacturer.Manf);
                    SqlHelper.AddWithValue(sqlCmd, "@Seqnum", _manufacturer.SeqNum);
                    if ((int)sqlCmd.ExecuteScalar() > 0)
                    {
                        results.AddResult("Manf", "A manufacturer with that name already exists, duplicates are not allowed.");
                    }
                }
            }

            // Base results are appended after the name checks for every operation.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion IDataValidator Implementations
    }
}
