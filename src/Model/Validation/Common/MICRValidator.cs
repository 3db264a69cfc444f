/*
 * Validates a CheckingAccount (MICR) row with direct SQL queries. On write operations the account
 * code must be non-blank, exist in ChtActs and not be used by another MICR row. If nothing has
 * failed so far, it must also be active. On delete, the validator counts rows in the table named
 * by CheckTableName and refuses when there are two or more. One SqlCommand is reused for the
 * queries in sequence, with its parameters cleared between them, and base results follow for every
 * operation.
 */
using System;
using System.Collections.Generic;
using Zenlavo.BusinessLogic;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// MICR data validator class
    /// </summary>
    public class MICRValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// MICR object to be validated
        /// </summary>
        private CheckingAccount _micr;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a MICRValidator
        /// </summary>
        /// <param name="micr">MICR object to be validated</param>
        public MICRValidator(CheckingAccount micr) : base(micr)
        {
            // The typed field gives Validate access to ActCode, SeqNum and CheckTableName.
            _micr = micr;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the CheckingAccount instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _micr);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (String.IsNullOrWhiteSpace(_micr.ActCode))
                {
                    results.AddResult("ActCode", "ActCode cannot be blank");
                }
                try
                {
                    int act = Convert.ToInt32(_micr.ActCode);
                }
                catch (Exception)
                {
                }

                // The command comes from DbLogon and is disposed when the block ends, after all
                // three queries.
                using (var Count = DbLogon.SqlCommand)
                {
                    Count.CommandText = "Select Count(*) From ChtActs Where [ActCode] = @ActCode";

                    SqlHelper.AddWithValue(Count, "@ActCode", _micr.ActCode);

                    // The cast relies on Count(*) returning an int; zero means the code is not in
                    // ChtActs.
                    if ((int)Count.ExecuteScalar() == 0)
                    {
                        results.AddResult("ActCode", "Account Code is not in the system.");
                    }

                    // The parameters are cleared so that only this query's values are sent with
                    // the reused command.
                    Count.Parameters.Clear();
                    // Excluding the row's own SeqNum lets an existing account be updated. A second
                    // row with the same code still finds a match and fails.
                    Count.CommandText = "Select Count(*) From [MICR] Where [ActCode] = @ActCode AND [SeqNum] != @P2";

                    SqlHelper.AddWithValue(Count, "@ActCode", _micr.ActCode);
                    SqlHelper.AddWithValue(Count, "@P2", _micr.SeqNum);

                    if ((int)Count.ExecuteScalar() != 0)
                    {
                        results.AddResult("ActCode", "Checking Account already exist for " + _micr.ActCode);
                    }

                    // This runs only while results reports no error, so an unknown, blank or
                    // duplicate code never reaches the active check.
                    if (!results.IsError)
                    {
                        Count.Parameters.Clear();
                        Count.CommandText = "Select Count(*) From [ChtActs] Where [ActCode] = @ActCode AND [InActive] = 1";
                        SqlHelper.AddWithValue(Count, "@ActCode", _micr.ActCode);
                        if ((int)Count.ExecuteScalar() != 0)
                        {
                            results.AddResult("ActCode", "Account code must be active");
                        }
                    }
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                using (var Count = DbLogon.SqlCommand)
                {
                    // For example, a table with one row allows the delete, while a table with two
                    // rows adds a CheckRegister result.
                    Count.CommandText = "Select COUNT(*) FROM " + _micr.CheckTableName;

                    if ((int)Count.ExecuteScalar() >= 2)
                    {
                        results.AddResult("CheckRegister", "The table " + _micr.CheckTableName + " must have fewer than two records.");
                    }
                }
            }
            // Base results are appended for every operation, after the MICR rules.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion IDataValidator Implementations
    }
}
