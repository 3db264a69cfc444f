/*
 * Validates a payable for Insert, Update or Save. When GSTIncluded is set, it scans every
 * PayableDetail's GSTCode and also requires a tax account code and a non-zero tax rate. It then
 * rejects duplicates and unbalanced payables through Payable.IsDuplicate and IsPayableBalanced. On
 * Update it blocks changing the invoice date of a payable coded to inventory. Base results are
 * appended for every operation.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Database;

namespace Zenlavo.Model.Validation.Composite
{
    public class PayableValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.Payable _payable;

        public PayableValidator(Zenlavo.Model.Composite.Payable payable) : base(payable)
        {
            _payable = payable;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _payable);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                if (_payable.GSTIncluded)
                {
                    //Gst Code must be valid if gst incl is checked
                    bool gstCodeIsInvalid = true;
                    // The four flags summarise the whole detail list. gstCodeIsInvalid starts true
                    // and is cleared by any GST or CAP line, while each of the others is set by
                    // any line of its kind.
                    bool gstCodeIsTaxpd = false;
                    bool gstCodeIsNull = false;
                    bool gstCodeIsNotInList = false;

                    foreach (PayableDetail pd in _payable.PayableDetails)
                    {
                        // Matching is exact and case-sensitive. An empty string counts as a
                        // missing code, while a null GSTCode matches no case label and falls to
                        // default.
                        switch(pd.GSTCode)
                        {
                            case "GST":
                            case "CAP":
                                gstCodeIsInvalid = false;
                                break;
                            case "TAXPD":
                                gstCodeIsTaxpd = true;
                                break;
                            case "":
                                gstCodeIsNull = true;
                                break;
                            default: //not one of the valid values
                                gstCodeIsNotInList = true;
                                break;
                        }
                    }

                    // Examples: details GST, TAXPD and "" give only the missing-code message,
                    // because the GST line clears gstCodeIsInvalid. TAXPD alone gives the TAXPD
                    // message, and no details at all give the at-least-one message.
                    if (gstCodeIsNull)
                        retVal.AddResult("GSTIncluded", "GST Included: All payable details must have a GST Code value");
                    if (gstCodeIsNotInList)
                        retVal.AddResult("GSTIncluded", "GST Included: All payable details must have a valid GST Code");
                    if (gstCodeIsInvalid)
                    {
                        if (gstCodeIsTaxpd)
                            retVal.AddResult("GSTIncluded", "GST Included: TAXPD is not valid with GST Included");
                        else
                            retVal.AddResult("GSTIncluded", "GST Included: Must include at least one payable detail with a valid GST Code");
                    }
                }

                if (_payable.GSTIncluded && string.IsNullOrWhiteSpace(_payable.GSTTaxActCode))
                    retVal.AddResult("GSTTaxActCode", "GST Included: Must have a tax account code");

                // Only a rate of exactly 0 fails this check.
                if (_payable.GSTIncluded && _payable.GSTTaxRate == 0)
                    retVal.AddResult("GSTTaxRate", "GST Included: Must have a tax rate");

                if (_payable.IsDuplicate())
                    retVal.AddResult("Payable", "Duplicate payable");

                if (!_payable.IsPayableBalanced())
                    retVal.AddResult("Payable", "Payable not balanced");

                // CodedToInventory is read from its backing field with a default of false.
                // InvoiceDate is compared with ActsPay's Inv_Date backing field, with a default of
                // a new Date. On Update, any difference fails while the payable is coded to
                // inventory.
                if (operation == ModelOperation.Update && _payable.GetBackingFieldValue("CodedToInventory", false) &&
                    _payable.InvoiceDate != _payable.ActsPay.GetBackingFieldValue<Date>("Inv_Date", new Date()))
                {
                    retVal.AddResult("InvoiceDate", "Invoice date cannot be changed when payable is coded to Inventory");
                }

                #endregion "Model Validation"
            }
            else
            {

            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
