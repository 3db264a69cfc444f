using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.BusinessLogic.Products;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a sample type lookup entry; saves need a unique sample name and deletes need the
    /// entry to be unused.
    /// </summary>
    public class SampleTypeValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        private SampleType _sampleType;

        /// <summary>
        /// constructor, required to set interface instance for validation
        /// </summary>
        /// <param name="sampleType">SampleType to be validated</param>
        public SampleTypeValidator(SampleType sampleType) : base(sampleType)
        {
            _sampleType = sampleType;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _sampleType);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Whitespace-only names count as blank.
                if (string.IsNullOrWhiteSpace(_sampleType.Sample))
                {
                    validationResults.AddResult("Sample", "Sample cannot be blank");
                }

                // SeqNum is passed so the record's own row is not counted as a duplicate on
                // update.
                if (DuplicateHelper.IsDuplicate("SampleType", _sampleType.SeqNum, "Sample", _sampleType.Sample))
                {
                    validationResults.AddResult("SampleType", "Sample cannot be duplicated");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // The delete is refused while any price list row still refers to this sample type
                // by SeqNum.
                if (!SupportTableHelper.CanDeleteSupportTableRec("SampleType", "PriceList", _sampleType.SeqNum))
                {
                    //Require primary key SeqNum
                    validationResults.AddResult("SampleType", "Cannot Delete: Record is in use");
                }
            }

            // Base checks are merged for saves and deletes.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
