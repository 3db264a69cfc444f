/*
 * Validates a general ledger header before Insert, Update or Save. First it asks the parent
 * configuration's hash of stored headers whether this header's validation hash code is already
 * taken. Then it checks that no two of its accounts not flagged for delete share a header sequence
 * number and account code. Base results are appended last.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using Zenlavo.Database;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Composite
{
    public class GeneralLedgerHeadCompositeValidator : AbstractDataValidator
    {
        private GeneralLedgerHeadComposite _generalLedgerHeadComposite;

        public GeneralLedgerHeadCompositeValidator(GeneralLedgerHeadComposite generalLedgerHeadComposite)
            : base(generalLedgerHeadComposite)
        {
            this._generalLedgerHeadComposite = generalLedgerHeadComposite;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _generalLedgerHeadComposite);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // The lookup goes through _parent, so the parent must be set first. The message
                // names the type, priority and config file number involved.
                if (_generalLedgerHeadComposite._parent.dbHeaderCompositeHash.ContainsKey(_generalLedgerHeadComposite.GetValidationHashCode()))
                {
                    validationResults.AddResult("GLHead", string.Format("Another entry in the GLHead table with the same Type and Priority values exists for the same config, delete that entry before continuing. {0}, {1}, {2}", _generalLedgerHeadComposite.Type, _generalLedgerHeadComposite.Priority, _generalLedgerHeadComposite.GLConfigFileSeqNum));
                }

                // Keys pair GLHeaderSeqNum with AccountCode and compare by value as tuples, so two
                // account objects with header 7 and code 1000 collide.
                Dictionary<Tuple<int, string>, bool> _accountDictionary = new Dictionary<Tuple<int, string>, bool>();

                foreach (GeneralLedgerAccountComposite generalLedgerAccountsComposite in _generalLedgerHeadComposite.GeneralLedgerAccounts)
                {
                    if (!generalLedgerAccountsComposite.FlagForDelete)
                    {
                        Tuple<int, string> tup = new Tuple<int, string>(generalLedgerAccountsComposite.GLHeaderSeqNum, generalLedgerAccountsComposite.AccountCode);

                        if (_accountDictionary.ContainsKey(tup))
                        {
                            // Each repeat after the first adds its own result, because the loop
                            // does not stop.
                            validationResults.AddResult("GeneralLedgerAccountComposite", "GeneralLedgerAccounts must not contain duplicate account codes exist for the same header");
                        }
                        else
                            _accountDictionary.Add(tup, true);
                    }
                }
            }
            else
            {

            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
