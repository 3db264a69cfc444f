/*
 * Validates a Journal entry for insert, update or save: its store, sub-account, transaction type,
 * date against the general-ledger period, and account code. Store and account code are checked
 * against preloaded dictionaries on the journal when those dictionaries are present; otherwise
 * they are looked up through Store.ValidateStore and AccountCode.Get. Validation also writes back
 * to the journal. A code resolved through AccountCode.Get is replaced by that account's code, and
 * an unknown code is cleared to an empty string. Base results follow for every operation.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Model.Composite;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Journal data validator class
    /// </summary>
    public class JournalValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// Journal object to be validated
        /// </summary>
        private Journal _journal;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a JournalValidator
        /// </summary>
        /// <param name="journal">Journal object to be validated</param>
        public JournalValidator(Journal journal) : base(journal)
        {
            // The typed field is needed because Validate both reads and writes Journal properties.
            _journal = journal;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the Journal instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _journal);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                bool storeExists = false;
                // A null dictionary means no preloaded list, so the store is looked up on its own.
                // A non-null list is used alone, so a store missing from it fails even if a lookup
                // would have found it.
                if (_journal.StoreListForValation == null)
                {
                    if (Store.ValidateStore(_journal.Store_Loc))
                    {
                        storeExists = true;
                    }
                }
                else if (_journal.StoreListForValation.ContainsKey(_journal.Store_Loc))
                {
                    storeExists = true;
                }
                // On insert, a date before the G/L date fails here and also fails the
                // closed-period check below, so it gets two Trans_Date results.
                // AllowPostingToClosedPeriod turns off both checks.
                if (operation == ModelOperation.Insert && !_journal.AllowPostingToClosedPeriod && _journal.Trans_Date < DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerDate)
                {
                    results.AddResult("Trans_Date", "Journal - Date cannot be prior to the G/L period");
                }

                if (!storeExists)
                {
                    results.AddResult("Store_Loc", "Journal - Invalid store: " + _journal.Store_Loc);
                }
                // Sub-accounts must lie in 0..99 inclusive; for example, 100 and -1 both fail.
                if (_journal.Sub_Act > 99 || _journal.Sub_Act < 0)
                {
                    results.AddResult("Trans_Date", "Journal - Invalid subaccount: " + _journal.Sub_Act);
                }
                if (_journal.Trans_TypeFlag == JournalTranactionType.Null)
                {
                    results.AddResult("Trans_Type", "Journal - Unknown transaction type: " + _journal.Trans_TypeFlag.EnumToString());
                }
                // A null date gets its own message and skips the closed-period comparison. A date
                // equal to the G/L date also fails the comparison.
                if (_journal.Trans_Date == null)
                {
                    results.AddResult("Trans_Date", "Journal - Invalid date: null");
                }
                else if (_journal.Trans_Date <= DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerDate && !_journal.AllowPostingToClosedPeriod)
                {
                    results.AddResult("Trans_Date", "Journal - Date cannot be in closed G/L period: " + _journal.Trans_Date.ToString());
                }

                int actCode = 0;
                bool foundInActCode = false;
                AccountCode testAct = null;
                // The preloaded chart list is used only when the code parses as an int and the
                // list exists. A non-numeric code such as "12A", or a missing list, falls back to
                // AccountCode.Get.
                if (!int.TryParse(_journal.Act_Code, out actCode) || _journal.ChtActsListForValidation == null)
                {
                    testAct = AccountCode.Get(_journal.Act_Code, false);
                }
                else if (_journal.ChtActsListForValidation != null)
                {
                    if (_journal.ChtActsListForValidation.ContainsKey(_journal.Act_Code))
                    {
                        foundInActCode = true;
                    }
                }
                else
                {
                    testAct = AccountCode.Get(_journal.Act_Code, false);
                }

                // A code found only in the preloaded list leaves Act_Code as it is; a code
                // resolved by lookup is overwritten with testAct.ActCode.
                if (testAct != null)
                {
                    _journal.Act_Code = testAct.ActCode;
                }
                else if (!foundInActCode)
                {
                    results.AddResult("Act_Code", "Journal - Invalid account code: " + _journal.Act_Code);
                    // The journal changes even though validation failed: the rejected code is
                    // cleared after it has been put into the message.
                    _journal.Act_Code = "";
                }
            }

            // Base results are appended for every operation, after the journal rules.
            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion IDataValidator Implementations
    }
}
