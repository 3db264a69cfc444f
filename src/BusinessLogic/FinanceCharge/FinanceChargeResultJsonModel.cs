/*
 * Serializes a FinanceChargeResult to JSON by copying its six values at construction. It has no
 * way to convert back into a result, and the private JsonConstructor with private setters lets
 * Newtonsoft fill an instance when deserializing.
 */
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.FinanceCharge
{
    [JsonObject]
    public class FinanceChargeResultJsonModel 
    {
        [JsonConstructor]
        private FinanceChargeResultJsonModel()
        {
            InvoiceNumber = "";
            FinancePercent = 0;
            ChargeAmount = 0;
            NewBalance = 0;
            IsError = false;
            Message = "";
        }

        public FinanceChargeResultJsonModel(FinanceChargeResult fcr)
            : this()
        {
            // A null result gives a model with IsError false, zero amounts and empty strings,
            // which reads the same as a successful result with no charge.
            if (fcr != null)
            {
                InvoiceNumber = fcr.InvoiceNumber;
                FinancePercent = fcr.FinancePercent;
                ChargeAmount = fcr.ChargeAmount;
                NewBalance = fcr.NewBalance;
                IsError = fcr.IsError;
                Message = fcr.Message;
            }
        }

        [JsonProperty]
        public string InvoiceNumber { get; private set; }
        [JsonProperty]
        public double FinancePercent { get; private set; }
        [JsonProperty]
        public double ChargeAmount { get; private set; }
        [JsonProperty]
        public double NewBalance { get; private set; }

        [JsonProperty]
        public bool IsError { get; private set; }
        [JsonProperty]
        public string Message { get; private set; }

    }
}
