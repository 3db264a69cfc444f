/*
 * Defines LegacyTransaction, a JSON input of invoice number, customer id and amount, and
 * LegacyPaymentResponse, the JSON result of posting a payment. The response takes the invoice
 * number and new balance from PaymentReturnInfo on success, or an error message on failure, and
 * compares equal by invoice and balance.
 */
using System;

using Newtonsoft.Json;

using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Validation;

namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyTransaction
    {
        #region constructor

        [JsonConstructor]
        private LegacyTransaction()
        {
            InvoiceNumber = "";
            // The customer id defaults to -1 when the JSON omits it.
            LegacyCustomerId = -1;
            Amount = 0.0;
        }
        #endregion
        #region props

        [JsonProperty]
        public string InvoiceNumber { get; private set; }

        [JsonProperty]
        public int LegacyCustomerId { get; private set; }

        [JsonProperty]
        public double Amount { get; private set; }

        #endregion
    }

    [JsonObject]
    public class LegacyPaymentResponse
    {

        #region constructor

        /// <summary>
        /// IsError starts true, so a default response reports failure.
        /// </summary>
        [JsonConstructor]
        internal LegacyPaymentResponse()
        {
            IsError = true;
            Message = "";
            InvoiceNumber = "";
            Balance = 0.0;
        }

        internal LegacyPaymentResponse(OperationResponseList mor, PaymentReturnInfo paymentReturnInfo)
            : this()
        {
            IsError = mor.IsError;
            // On success only the invoice and balance are filled and Message stays empty; on error
            // those keep their empty and 0.0 defaults.
            if (!IsError)
            {
                InvoiceNumber = paymentReturnInfo.Inv_Num;
                Balance = paymentReturnInfo.NewBalance;
            }
            else
            {
                // The message comes from AllMessages first, then Validation.Messages, then the
                // fixed text when both are blank.
                if (!String.IsNullOrWhiteSpace(mor.AllMessages))
                {
                    Message = mor.AllMessages;
                }
                else if (!String.IsNullOrWhiteSpace(mor.Validation.Messages))
                {
                    Message = mor.Validation.Messages;
                }
                if (String.IsNullOrWhiteSpace(Message))
                {
                    Message = "Could not post payment";
                }
            }
        }
        #endregion
        #region props

        [JsonProperty]
        public string InvoiceNumber { get; private set; }

        [JsonProperty]
        public double Balance { get; private set; }

        [JsonProperty]
        public bool IsError { get; private set; }

        [JsonProperty]
        public string Message { get; private set; }

        #endregion

        #region overrides

        public override string ToString()
        {
            return "invoice '" + InvoiceNumber + "' balance: " + Balance.ToString();
        }

        /// <summary>
        /// Equality uses InvoiceNumber and exact double equality on Balance, so 10.0 and
        /// 10.000000001 differ; IsError and Message are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is LegacyPaymentResponse) && (((LegacyPaymentResponse)obj).InvoiceNumber == InvoiceNumber) && (((LegacyPaymentResponse)obj).Balance == Balance);
        }

        public override int GetHashCode()
        {
            // Hashes the concatenated invoice and balance text, for example "A100" and 12.5 give
            // "A10012.5", so responses that are equal produce the same hash.
            return (InvoiceNumber + Balance.ToString()).GetHashCode();
        }

        #endregion
    }
}
