/*
 * Validates a general ledger configuration before Insert, Update or Save in two passes. First it
 * checks that every default header is present in the configuration's header list. Then it walks
 * the headers that are not flagged for delete and reports each one whose priority, type and config
 * file sequence number repeat an earlier header. Base results are appended last.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class GeneralLedgerConfigurationCompositeValidator : AbstractDataValidator
    {
        private GeneralLedgerConfigurationComposite _generalLedgerConfigurationComposite;

        public GeneralLedgerConfigurationCompositeValidator(GeneralLedgerConfigurationComposite generalLedgerConfigurationComposite)
            : base(generalLedgerConfigurationComposite)
        {
            this._generalLedgerConfigurationComposite = generalLedgerConfigurationComposite;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _generalLedgerConfigurationComposite);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                bool defaultHeadersExist = false;

                // The loop stops at the first missing default header, leaving the flag false. If
                // _defaultHeaders is empty the loop never runs and the flag stays false, so the
                // missing-headers result is added.
                for (int i = 0; i < _generalLedgerConfigurationComposite._defaultHeaders.Count; i++)
                {
                    defaultHeadersExist = _generalLedgerConfigurationComposite.GeneralLedgerHeaders.Contains(_generalLedgerConfigurationComposite._defaultHeaders[i]);
                    if (!defaultHeadersExist)
                        break;
                }

                if (!defaultHeadersExist)
                {
                    validationResults.AddResult("GeneralLedgerHeadComposite", "GeneralLedgerHeaders must contain the required headers");
                }

                // Tuple keys compare by value, so two separate header objects with priority 1, the
                // same type and the same config file number collide.
                Dictionary<Tuple<int, string, int>, bool> _headerDictionary = new Dictionary<Tuple<int, string, int>, bool>();

                foreach (GeneralLedgerHeadComposite generalLedgerHeadComposite in _generalLedgerConfigurationComposite.GeneralLedgerHeaders)
                {
                    if (!generalLedgerHeadComposite.FlagForDelete)
                    {
                        Tuple<int, string, int> tup = new Tuple<int, string, int>(generalLedgerHeadComposite.Priority, generalLedgerHeadComposite.Type, generalLedgerHeadComposite.GLConfigFileSeqNum);

                        if (_headerDictionary.ContainsKey(tup))
                        {
                            // There is no break here: each repeat after the first adds another
                            // result, so three headers sharing a key give two results.
                            validationResults.AddResult("GeneralLedgerHeadComposite", "GeneralLedgerHeaders must not contain duplicate priorities for the same Type");
                        }
                        else
                            _headerDictionary.Add(tup, true);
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
