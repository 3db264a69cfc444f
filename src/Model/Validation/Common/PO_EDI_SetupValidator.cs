/*
 * Requires every store, bill-to and EDI identity field of a PO_EDI_Setup to be filled in when the
 * record is inserted, updated or saved. Each blank field adds its own result keyed by the property
 * name, so a caller sees all missing fields at once rather than only the first. Results from the
 * base validator are appended after these field checks.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class PO_EDI_SetupValidator : AbstractDataValidator
    {
        //The concrete class instance member for validation members.
        private PO_EDI_Setup _po_EDI_Setup;

        //A constructor must exist! It sets the interface instance the abstract class needs to validate.
        public PO_EDI_SetupValidator(PO_EDI_Setup po_EDI_Setup):base(po_EDI_Setup)
        {
            // Keeps the typed reference that Validate reads. The same object goes to the base
            // constructor, so both layers check one instance.
            _po_EDI_Setup = po_EDI_Setup;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _po_EDI_Setup);

            //Verify member constraints/types etc.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // IsNullOrWhiteSpace rejects null, empty and space-only values alike, so "   "
                // counts as blank. The checks are separate ifs, not else-ifs, so every failing
                // field is reported.
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.Store_Name))
                {
                    validationResults.AddResult("Store_Name", "Store name cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.Store_Address_1))
                {
                    validationResults.AddResult("Store_Address_1", "Store Address 1 cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.Store_City))
                {
                    validationResults.AddResult("Store_City", "Store City cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.Store_State))
                {
                    validationResults.AddResult("Store_State", "Store State cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.Store_Zip))
                {
                    validationResults.AddResult("Store_Zip", "Store Zip cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.Store_Telephone))
                {
                    validationResults.AddResult("Store_Telephone", "Store Telephone cannot be blank. ");
                }
                // The bill-to checks mirror the store checks, except that the bill-to party has no
                // telephone requirement.
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.BillTo_Name))
                {
                    validationResults.AddResult("BillTo_Name", "BillTo Name cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.BillTo_Address_1))
                {
                    validationResults.AddResult("BillTo_Address_1", "BillTo Address 1 cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.BillTo_City))
                {
                    validationResults.AddResult("BillTo_City", "BillTo City cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.BillTo_State))
                {
                    validationResults.AddResult("BillTo_State", "BillTo State cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.BillTo_Zip))
                {
                    validationResults.AddResult("BillTo_Zip", "BillTo Zip cannot be blank. ");
                }
                // The two EDI identity fields are required as well. Their content is tested only
                // for blankness, not for format.
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.ID_Qualifier))
                {
                    validationResults.AddResult("ID_Qualifier", "ID Qualifier cannot be blank. ");
                }
                if (string.IsNullOrWhiteSpace(_po_EDI_Setup.Sender_ID))
                {
                    validationResults.AddResult("Sender_ID", "Sender ID cannot be blank. ");
                }
            }

        // Base results are appended for every operation, including those that skipped the field
        // checks above.
        validationResults.AddResults(base.Validate(operation));
            return validationResults;

        }

    }
}
