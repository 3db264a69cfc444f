/*
 * Validates a PreAuth before it is written. Its document type and sequence number must be
 * non-zero, the referenced order or quote must exist, RetRef must be set and not "0", and Amount
 * must be positive. DocTypeFlag decides which lookup confirms the document: Header for orders,
 * Estimate for quotes. All failures are collected, then the base validator's results are appended.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Validation.Common
{
    public class PreAuthValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        PreAuth _preAuth;

        //A constructor MUST exist! It sets the interface instance the abstract class needs to validate
        public PreAuthValidator(PreAuth preAuth)
            : base(preAuth) 
        {
            _preAuth = preAuth;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _preAuth);


            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utility.Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (_preAuth.DocType == 0)
                {
                    validationResults.AddResult("DocType", "DocType cannot be 0");
                }

                if (_preAuth.DocSeqNum == 0)
                {
                    validationResults.AddResult("DocSeqNum", "DocSeqNum cannot be 0");
                }

                // Existence is checked only for Order and Quote. Any other DocTypeFlag value falls
                // to default and adds no result. The lookup still runs when DocSeqNum is 0, even
                // though that was already reported above.
                switch (_preAuth.DocTypeFlag)
                {
                    case CreditCardDocumentType.Order:
                        if (!Header.RecordExist(_preAuth.DocSeqNum))
                        {
                            validationResults.AddResult("DocSeqNum", "DocSeqNum must exist");
                        }
                        break;
                    case CreditCardDocumentType.Quote:
                        if (!Estimate.RecordExist(_preAuth.DocSeqNum))
                        {
                            validationResults.AddResult("DocSeqNum", "DocSeqNum must exist");
                        }
                        break;
                    default:
                        break;
                }
                
                if (string.IsNullOrEmpty(_preAuth.RetRef))
                {
                    validationResults.AddResult("RetRef", "RetRef must have a value");
                }

                // Empty and "0" are separate tests. A null or empty RetRef fails only the first,
                // and "0" fails only the second.
                if (_preAuth.RetRef == "0")
                {
                    validationResults.AddResult("RetRef", "RetRef cannot be 0");
                }

                // Zero is rejected along with negatives, so only a strictly positive amount is
                // accepted.
                if (_preAuth.Amount <= 0)
                {
                    validationResults.AddResult("Amount", "Invalid Amount cannot be less than or equal 0");
                }

            }

            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
