/*
 * Checks a payable-to-order link record before it is written. For Insert, Update or Save it
 * requires Supplier, APInv_Num and OEInv_Num, and on Insert it also looks up an existing record by
 * supplier and payable invoice number. Each failed check adds a result to one ValidationResultList
 * rather than stopping validation. The base validator's results are then appended for every
 * operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class APTOINSValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.APTOINS _aPTOINS;

        public APTOINSValidator(Zenlavo.Model.Common.APTOINS aPTOINS) : base(aPTOINS)
        {
            _aPTOINS = aPTOINS;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _aPTOINS);

            // Field checks run only for these three operations. Any other operation, such as
            // Delete, gets only the base results.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                if (string.IsNullOrWhiteSpace(_aPTOINS.Supplier))
                {
                    retVal.AddResult("Supplier", "Supplier cannot be blank");
                }

                if (string.IsNullOrWhiteSpace(_aPTOINS.APInv_Num))
                {
                    retVal.AddResult("APInv_Num", "Payable invoice number cannot be blank");
                }

                if (string.IsNullOrWhiteSpace(_aPTOINS.OEInv_Num))
                {
                    retVal.AddResult("OEInv_Num", "Order number cannot be blank");
                }

                // The lookup is skipped when either key is blank, because a blank key has already
                // been reported above. Update is not checked here, so editing an existing link
                // does not clash with itself.
                if (operation == ModelOperation.Insert && !string.IsNullOrWhiteSpace(_aPTOINS.APInv_Num) && !string.IsNullOrWhiteSpace(_aPTOINS.Supplier))
                {
                    // Only allows one entry into the system
                    using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        // A match means a record already holds this supplier and invoice number,
                        // and its OEInv_Num is quoted in the message.
                        APTOINS existingEntry = APTOINS.Get(_aPTOINS.Supplier, _aPTOINS.APInv_Num);

                        if (existingEntry != null)
                        {
                            retVal.AddResult("_aPTOINS", "Payable already linked to " + existingEntry.OEInv_Num);
                        }
                    }
                }

                #endregion "Model Validation"
            }

            // Base results are appended after this class's own, so they come last in the list.
            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
