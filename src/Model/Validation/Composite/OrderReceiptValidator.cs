/*
 * Validates a receipt against its owning order before Insert, Update or Save. It needs the order
 * to exist and not be voided, then applies amount rules that differ for claims. An ordinary
 * payment needs at least one non-zero amount, while a claim payment may use only a discount or an
 * AR deduction and must use one of them. A discount account, if one is given, must match the
 * allowed standard codes and be active. Base results follow.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class OrderReceiptValidator : AbstractDataValidator
    {
        private OrderReceipt _orderReceipt;
        public OrderReceiptValidator(OrderReceipt orderReceipt)
            : base(orderReceipt)
        {
            this._orderReceipt = orderReceipt;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _orderReceipt);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (_orderReceipt.OwningOrder == null)
                {
                    validationResults.AddResult("Inv_Num", "Unable to find order");
                }

                if (_orderReceipt.OwningOrder != null && _orderReceipt.OwningOrder.Voided)
                {
                    validationResults.AddResult("Inv_Num", "Order is Voided");
                }

                // Amounts are compared after rounding to two places, so a stray 0.004 counts as
                // zero. All six amounts at zero on a non-claim order add this error.
                if (_orderReceipt.OwningOrder != null && 
                    !_orderReceipt.OwningOrder.IsClaim &&
                    MathHelper.Round(_orderReceipt.Card_Amt, 2) == 0 &&
                    MathHelper.Round(_orderReceipt.Cash_Amt, 2) == 0 &&
                    MathHelper.Round(_orderReceipt.Check_Amt, 2) == 0  &&
                    MathHelper.Round(_orderReceipt.Disc_Amt, 2) == 0&&
                    MathHelper.Round(_orderReceipt.ARDeduction, 2) == 0 &&
                    MathHelper.Round(_orderReceipt.FN_Charge, 2) == 0
                    )
                {
                    validationResults.AddResult("Tot_Amt", "Payment requires Check, Cash, Credit Card, Finance Charge or Discount Amount");
                }

                // On a claim, card, cash and check must all be zero. Any of them nonzero adds
                // this error.
                if (_orderReceipt.OwningOrder != null && _orderReceipt.OwningOrder.IsClaim && 
                    (MathHelper.Round(_orderReceipt.Card_Amt, 2) != 0 ||
                    MathHelper.Round(_orderReceipt.Cash_Amt, 2) != 0 ||
                    MathHelper.Round(_orderReceipt.Check_Amt, 2) != 0)
                    )
                {
                    validationResults.AddResult("Tot_Amt", "Claims payments may only be Discounts or AR Deductions");
                }

                // A claim needs a non-zero discount or AR deduction, so both at zero adds this
                // result.
                if (_orderReceipt.OwningOrder != null && _orderReceipt.OwningOrder.IsClaim &&
                    MathHelper.Round(_orderReceipt.Disc_Amt, 2) == 0 &&
                     MathHelper.Round(_orderReceipt.ARDeduction, 2) == 0)
                {
                    validationResults.AddResult("Tot_Amt", "Claims Discount may not be zero");
                }

                if (!string.IsNullOrEmpty(_orderReceipt.Disc_Act))
                {
                    Zenlavo.Model.Composite.AccountCode discountAccount = Zenlavo.Model.Composite.AccountCode.Get(_orderReceipt.Disc_Act, false);
                    // isClaim is false when there is no owning order, so such a receipt is held to
                    // the non-claim codes.
                    bool isClaim = _orderReceipt.OwningOrder != null && _orderReceipt.OwningOrder.IsClaim;

                    // An empty SubstCode skips the code rule. Otherwise a non-claim accepts only
                    // DIS or FNC and a claim accepts only CIP, so a claim whose account has DIS
                    // fails.
                    if (discountAccount.SubstCode != "")
                    {
                        if ((!isClaim && discountAccount.SubstCode != "DIS" && discountAccount.SubstCode != "FNC") ||
                            (isClaim && discountAccount.SubstCode != "CIP"))
                        {
                            string message = "Discount Account cannot be any Standard Account Code except ";

                            if (isClaim)
                                message += "Claims in Process";
                            else
                                message += "Discounts to Customers OR Finance Charges";

                            validationResults.AddResult("Tot_Amt", message);
                        }
                    }

                    // The active check runs only while IsError is false, and that takes in any
                    // error already added by the order and amount checks above. An inactive
                    // account is therefore reported only on a receipt with no earlier error.
                    if (!validationResults.IsError && !discountAccount.Active)
                    {
                        validationResults.AddResult("Tot_Amt", "Discount account must be active");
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
