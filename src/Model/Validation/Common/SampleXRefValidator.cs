/*
 * Validates a SampleXRef link between a price-list row and a sample type. On insert, update or
 * save, both keys must be non-zero and present in their tables, and the pair must not already
 * appear on another SampleXRef row. The duplicate test passes the record's own SeqNum to exclude,
 * except on insert, where 0 is passed. Base validator results are appended after these checks.
 */
using System.Data;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Validation.Common
{
    public class SampleXRefValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        private SampleXRef _sampleXRef;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public SampleXRefValidator(SampleXRef sampleXRef) : base(sampleXRef) 
        {
            _sampleXRef = sampleXRef;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _sampleXRef);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (_sampleXRef.PriceListSeqNum == 0)
                {
                    validationResults.AddResult("PriceListSeqNum", "PriceListSeqNum cannot be 0");
                }

                // Existence is tested even for a zero key, so a 0 can add a second result under
                // the same property.
                if (!_sampleXRef.ExistsInTable("PriceList", _sampleXRef.PriceListSeqNum))
                {
                    validationResults.AddResult("PriceListSeqNum", "PriceList record does not exist");
                }

                if (_sampleXRef.SampleTypeSeqNum == 0)
                {
                    validationResults.AddResult("SampleTypeSeqNum", "SampleTypeSeqNum cannot be 0");
                }

                // This failure is keyed "SampleType", not "SampleTypeSeqNum" like the zero check
                // above. Callers matching on property name therefore see two different keys for
                // the same field.
                if (!_sampleXRef.ExistsInTable("SampleType", _sampleXRef.SampleTypeSeqNum))
                {
                    validationResults.AddResult("SampleType", "Sample Type does not exist");
                }

                // The pair of key columns, each typed as SqlDbType.Int, forms the criteria for the
                // duplicate lookup below. The message speaks of one sample type per product.
                List<DuplicateValidation> validationResultsDuplicate = new List<DuplicateValidation>();
                validationResultsDuplicate.Add(new DuplicateValidation("PriceListSeqNum", _sampleXRef.PriceListSeqNum, SqlDbType.Int));
                validationResultsDuplicate.Add(new DuplicateValidation("SampleTypeSeqNum", _sampleXRef.SampleTypeSeqNum, SqlDbType.Int));

                // On Insert, 0 is passed as the SeqNum to exclude. On Update and Save, the
                // record's own SeqNum is passed so the row being edited is not counted against
                // itself.
                if (operation == ModelOperation.Insert)
                {
                    if (DuplicateHelper.IsDuplicate("SampleXRef", 0, validationResultsDuplicate))
                    {
                        validationResults.AddResult("SampleXRef", "Sample Type already exist for this Product");
                    }
                }
                else
                {
                    if (DuplicateHelper.IsDuplicate("SampleXRef", _sampleXRef.SeqNum, validationResultsDuplicate))
                    {
                        validationResults.AddResult("SampleXRef", "Sample Type already exist for this Product");
                    }
                }
            }

            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
