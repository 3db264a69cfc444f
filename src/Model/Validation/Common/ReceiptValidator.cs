/*
 * Validates a Receipt on Insert, Update or Save. It checks the store, order number, payment date,
 * receipt configuration and receipt number, then compares the payment date with the journal date,
 * with the order month and, when editing is disallowed, with today. Other operations add only base
 * results.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;

namespace Zenlavo.Model.Validation.Common
{
	public class ReceiptValidator: AbstractDataValidator
	{
		private Receipt _receipt;

		public ReceiptValidator(Receipt receipt): base(receipt)
		{
			_receipt = receipt;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _receipt);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (!Store.ValidateStore(_receipt.Store_Loc)) validationResults.AddResult("Store_Loc", "Store not valid");

				// Uses IsNullOrEmpty, so unlike most blank checks here a whitespace-only order
				// number is not flagged.
				if (String.IsNullOrEmpty(_receipt.Inv_Num)) validationResults.AddResult("Inv_Num", "Order Number cannot be blank");

				if (_receipt.Pay_Date == null) validationResults.AddResult("Pay_Date", "Payment requires a Payment Date");

				// SeqNum is nullable; it is cast and checked against the receipt configuration
				// only when set.
				if (_receipt.SeqNum != null)
				{
					if (!ReceiptConfig.ReceiptConfigIsValid((int)_receipt.SeqNum)) validationResults.AddResult("SeqNum", "Receipt Sequence Number must be valid and active");
				}
                // Finance-charge and AR-deduction receipts must carry receipt number 0, while
                // every other type must already have a non-zero number.
                if (_receipt.Recp_TypeFlag == ReceiptType.FinanceCharge || _receipt.Recp_TypeFlag == ReceiptType.ARDeduction)
                {
                    if(_receipt.Recp_Num != 0) validationResults.AddResult("Recp_Num", "Invalid receipt number");
                }
                else
                { 
                    if (_receipt.Recp_Num == 0) validationResults.AddResult("Recp_Num", "Error getting next receipt number");
                }

				if (_receipt.Pay_Date != null && _receipt.Pay_Date < DbLogon.SystemConfiguration.AccountingSettings.JournalDate) validationResults.AddResult("Pay_Date", "Payment Date less than Journal Date");

				// Both values stay 0 unless both dates are set, so with Inv_Date missing the
				// comparison below is 0 < 0 and adds nothing.
				int yearMonthOfPayment = 0;
				int yearMonthOfOrderDate = 0;

				if (_receipt.Pay_Date != null && _receipt.Inv_Date != null)
				{
					yearMonthOfPayment = _receipt.Pay_Date.ToYearMonthToInt();
					yearMonthOfOrderDate = _receipt.Inv_Date.ToYearMonthToInt();
				}

				// The dates are compared as the integers ToYearMonthToInt returns, not as full
				// dates.
				if (_receipt.Pay_Date != null && yearMonthOfPayment < yearMonthOfOrderDate)
				{
					validationResults.AddResult("Pay_Date", "Payment month cannot be before month of order date");
				}

				// When payment settings do not allow editing, any payment date other than Date.Now
				// is rejected.
				if (_receipt.Pay_Date != null && !DbLogon.SystemConfiguration.PaymentSettings.AllowEditPayDate && _receipt.Pay_Date != Date.Now)
				{
					validationResults.AddResult("Pay_Date", "Unable to Edit Payment Date by User");
				}
			}
			else //delete
			{
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
