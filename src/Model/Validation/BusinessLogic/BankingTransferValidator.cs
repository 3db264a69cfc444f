/*
 * Validates a transfer between two checking accounts and two stores for insert, save or update.
 * The date must be present and outside a closed GL period. Unless FutureDateOk is set, the date
 * must also be no later than the last day of the current month. Each checking account must be
 * given and must have a matching table in sys.Tables, and the two accounts must differ. Each store
 * must be nonzero and found in dbo.Store. The amount must be nonzero and the description
 * non-blank. Every check runs on its own and adds to one list, so a caller sees all problems at
 * once.
 */
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.BusinessLogic
{
    public class BankingTransferValidator : AbstractDataValidator
    {
        private BankingTransfer _bankingTransfer;

        public BankingTransferValidator(BankingTransfer bankingTransfer)
            : base(bankingTransfer)
        {
            this._bankingTransfer = bankingTransfer;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _bankingTransfer);

            // Other operations skip to base validation.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Save, ModelOperation.Update))
            {
                if(_bankingTransfer.Parameters.BankingTransferDate != null)
                {
                    if (Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(_bankingTransfer.Parameters.BankingTransferDate))
                    {
                        results.AddResult("BankingTransferDate", "Cannot have a date in a closed GL period");
                    }
                    // Example: on any day in March, a date of March 31 passes, while April 1 fails
                    // unless FutureDateOk is true.
                    if(_bankingTransfer.Parameters.BankingTransferDate > Zenlavo.Model.Types.Date.LastDayOfMonth(Zenlavo.Model.Types.Date.Now) && _bankingTransfer.Parameters.FutureDateOk == false)
                    {
                        results.AddResult("BankingTransferDate", "Transfer Date cannot be past current month");
                    }
                }
                else
                {
                    results.AddResult("BankingTransferDate", "Transfer Date cannot be null");
                }
                if(_bankingTransfer.Parameters.SourceCheckingAccount != null)
                {
                    // This stays 0 unless the query returns a row, which sets it to 1.
                    int exists = 0;
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        // An account counts as valid when a table named 'CK' followed by its
                        // AccountCode exists. CAST turns the code parameter into text before it is
                        // appended.
                        command.CommandText = @"SELECT 1 FROM sys.Tables WHERE NAME = 'CK' + CAST(@P1 AS NVARCHAR(128))";
                        command.AddWithValue("@P1", _bankingTransfer.Parameters.SourceCheckingAccount.AccountCode);

                        using (SqlDataReader sqlDataReader = command.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                exists = sqlDataReader.GetInt32(0);
                            }
                        }
                    }

                    if(exists == 0)
                    {
                        results.AddResult("SourceCheckingAccount", "Must enter a valid Source Checking Account");
                    }
                }
                else
                {
                    results.AddResult("SourceCheckingAccount", "Must enter a Source Checking Account");
                }
                if(_bankingTransfer.Parameters.DestinationCheckingAccount != null)
                {
                        // This is the same table-existence test used for the source account.
                        int exists = 0;
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        command.CommandText = @"SELECT 1 FROM sys.Tables WHERE NAME = 'CK' + CAST(@P1 AS NVARCHAR(128))";
                        command.AddWithValue("@P1", _bankingTransfer.Parameters.DestinationCheckingAccount.AccountCode);

                        using (SqlDataReader sqlDataReader = command.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                exists = sqlDataReader.GetInt32(0);
                            }
                        }
                    }

                    if (exists == 0)
                    {
                        results.AddResult("DestinationCheckingAccount", "Must enter a valid Destination Checking Account");
                    }
                }
                else
                {
                    results.AddResult("DestinationCheckingAccount", "Must enter a Destination Checking Account");
                }
                // The codes are compared only when both accounts are present, so a missing account
                // does not also produce a same-account error.
                if(_bankingTransfer.Parameters.SourceCheckingAccount != null && _bankingTransfer.Parameters.DestinationCheckingAccount != null
                    && _bankingTransfer.Parameters.SourceCheckingAccount.AccountCode == _bankingTransfer.Parameters.DestinationCheckingAccount.AccountCode)
                {
                    results.AddResult("DestinationCheckingAccount", "Source and Destination Accounts cannot be the same");
                }
                if(_bankingTransfer.Parameters.SourceStore != 0)
                {
                    // The query returns the STORE value itself, so exists stays 0 when no row
                    // matches.
                    int exists = 0;
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        command.CommandText = @"SELECT [STORE] FROM dbo.Store WHERE [STORE] = @P1";
                        command.AddWithValue("@P1", _bankingTransfer.Parameters.SourceStore);

                        using (SqlDataReader sqlDataReader = command.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                exists = sqlDataReader.GetInt32(0);
                            }
                        }
                    }

                    // The store is valid only when the returned value equals the one requested.
                    // For example, store 12 missing from dbo.Store leaves exists at 0 and fails.
                    if (exists != _bankingTransfer.Parameters.SourceStore)
                    {
                        results.AddResult("SourceStore", "Must enter a valid Source Store");
                    }
                }
                else
                {
                    results.AddResult("SourceStore", "Must enter a Source Store");
                }

                if(_bankingTransfer.Parameters.DestinationStore != 0)
                {
                    // This is the same lookup used for the source store.
                    int exists = 0;
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        command.CommandText = @"SELECT [STORE] FROM dbo.Store WHERE [STORE] = @P1";
                        command.AddWithValue("@P1", _bankingTransfer.Parameters.DestinationStore);

                        using (SqlDataReader sqlDataReader = command.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                exists = sqlDataReader.GetInt32(0);
                            }
                        }
                    }

                    if (exists != _bankingTransfer.Parameters.DestinationStore)
                    {
                        results.AddResult("DestinationStore", "Must enter a valid Destination Store");
                    }
                }
                else
                {
                    results.AddResult("DestinationStore", "Must enter a Destination Store");
                }

                // Only zero is rejected here; a negative amount passes this check.
                if (_bankingTransfer.Parameters.Amount == 0)
                {
                    results.AddResult("Amount", "Amount cannot be zero");
                }

                if (string.IsNullOrWhiteSpace(_bankingTransfer.Parameters.Description))
                {
                    // The blank-description error is recorded under the "Amount" key, so callers
                    // that look up errors by field find it there.
                    results.AddResult("Amount", "Description cannot be blank");
                }
            }
            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
