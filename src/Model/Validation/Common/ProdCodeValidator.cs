using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using System.Data.SqlClient;
using Zenlavo.Database;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates a product code; it blocks description changes for codes "01" and "02".
    /// </summary>
    public class ProdCodeValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members/types 
        private ProdCodeDescriptor _prodCode;

        /// <summary>
        /// constructor, required to set interface instance for validation
        /// </summary>
        /// <param name="prodCode">ProdCode to be validated</param>
        public ProdCodeValidator(ProdCodeDescriptor prodCode) : base(prodCode)
        {
            _prodCode = prodCode;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _prodCode);

            //Verify member constraints/types, etc. (verify here rather than the model because you do not need these checks for fetching data. (Or maybe you do, you determine)
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                //modifying the Description of the load/container charge product codes is not allowed.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // A count of 1 means the stored row for this code already has exactly this
                    // description, so nothing changed.
                    command.CommandText = "Select Count(*) from [ProdCode] Where [Pr_Code] = @Pr_Code AND [Description] = @Description";
                    SqlHelper.AddWithValue(command, "@Pr_Code", _prodCode.Pr_Code);
                    SqlHelper.AddWithValue(command, "@Description", _prodCode.Description);
                    // Any other count, including 0 for a new or renamed row, counts as a
                    // description change.
                    if ((int)command.ExecuteScalar() != 1)
                    {
                        // Only these two codes are locked; other codes may change description
                        // freely.
                        if (_prodCode.Pr_Code == "01" || _prodCode.Pr_Code == "02")
                        {
                            validationResults.AddResult("ProdCode", "Description update not allowed for product code: '" + _prodCode.Pr_Code + "'");
                        }
                    }
                }
            }

            // Base checks are merged after the description rule.
            validationResults.AddResults(base.Validate(operation));
            return validationResults;
        }
    }
}
