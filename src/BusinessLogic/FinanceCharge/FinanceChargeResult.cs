/*
 * Records the outcome for one invoice, or one general failure, from
 * FinanceChargeHeader.PostCharges. One constructor takes its values from a payment response; the
 * other builds an error with only an invoice number and a message. IsError and Message have
 * internal setters, so PostCharges can overwrite them when the batch post or an exception fails.
 */
using System;
using Zenlavo.Model;
using Zenlavo.BusinessLogic.OrderEntry;

namespace Zenlavo.BusinessLogic.FinanceCharge
{
    public class FinanceChargeResult
    {
        private FinanceChargeResult()
        {
            IsError = false;
            Message = "";
            InvoiceNumber = "";
            FinancePercent = 0;
            ChargeAmount = 0;
            NewBalance = 0;
        }

        /// <summary>
        /// Both tuple items must be non-null; the error flag and text come from the payment
        /// response, while the invoice number and new balance come from the payment return info.
        /// </summary>
        internal FinanceChargeResult(Tuple<OperationResponseList, PaymentReturnInfo> paymentInfo, double chargeAmount, double financeChargePercent)
            : this()
        {
            IsError = paymentInfo.Item1.IsError;
            Message = paymentInfo.Item1.AllMessages;
            InvoiceNumber = paymentInfo.Item2.Inv_Num;
            FinancePercent = financeChargePercent;
            ChargeAmount = chargeAmount;
            NewBalance = paymentInfo.Item2.NewBalance;
        }

        /// <summary>
        /// Always an error, with the percent, charge and new balance left at zero; the invoice
        /// number is empty for failures not tied to one invoice.
        /// </summary>
        internal FinanceChargeResult(String invoiceNumber, String errorMessage)
            : this()
        {
            IsError = true;
            InvoiceNumber = invoiceNumber;
            Message = errorMessage;
        }

        public string InvoiceNumber { get; private set; }
        public double FinancePercent { get; private set; }
        public double ChargeAmount { get; private set; }
        public double NewBalance { get; private set; }

        public bool IsError { get; internal set; }
        public string Message { get; internal set; }
    }
}
