/*
 * Carries a FinanceChargeHeader to and from JSON. The public constructor copies a header's values,
 * and Newtonsoft rebuilds an instance through the private constructor and the private setters
 * marked JsonProperty. GetModel turns the values back into a header through that class's internal
 * setters.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.FinanceCharge
{
    [JsonObject]
    public class FinanceChargeHeaderJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this constructor when deserializing, so fields missing from the JSON
        /// keep these defaults.
        /// </summary>
        [JsonConstructor]
        private FinanceChargeHeaderJsonModel()
        {
            SeqNum = 0;
            InvoiceNumber = "";
            Store = 0;
            InvoiceDate = null;
            CustomerName = "";
            Telephone1 = "";
            DeliveryDate = null;
            CurrentFinanceCharge = 0;
            Balance = 0;
            Change = 0;
            NewBalance = 0;
            JobNumber = "";
        }

        public FinanceChargeHeaderJsonModel(FinanceChargeHeader fch)
            : this()
        {
            // A null header gives a model of defaults: zero amounts, empty strings and null dates.
            if (fch != null)
            {
                SeqNum = fch.SeqNum;
                InvoiceNumber = fch.InvoiceNumber;
                Store = fch.Store;
                InvoiceDate = fch.InvoiceDate;
                CustomerName = fch.CustomerName;
                Telephone1 = fch.Telephone1;
                DeliveryDate = fch.DeliveryDate;
                CurrentFinanceCharge = fch.CurrentFinanceCharge;
                Balance = fch.Balance;
                Change = fch.Change;
                NewBalance = fch.NewBalance;
                JobNumber = fch.JobNumber;
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public string InvoiceNumber { get; private set; }
        [JsonProperty]
        public int Store { get; private set; }
        [JsonProperty]
        public Date InvoiceDate { get; private set; }
        [JsonProperty]
        public string CustomerName { get; private set; }
        [JsonProperty]
        public string Telephone1 { get; private set; }
        [JsonProperty]
        public Date DeliveryDate { get; private set; }
        [JsonProperty]
        public double CurrentFinanceCharge { get; private set; }
        [JsonProperty]
        public double Balance { get; private set; }
        [JsonProperty]
        public double Change { get; private set; }
        [JsonProperty]
        public double NewBalance { get; private set; }
        [JsonProperty]
        public string JobNumber { get; private set; }


        /// <summary>
        /// The rebuilt header keeps the same invoice number, so it compares equal to the header it
        /// came from, since equality looks only at InvoiceNumber.
        /// </summary>
        public FinanceChargeHeader GetModel()
        {
            return new FinanceChargeHeader
            {
                SeqNum = SeqNum,
                InvoiceNumber = InvoiceNumber,
                Store = Store,
                InvoiceDate = InvoiceDate,
                CustomerName = CustomerName,
                Telephone1 = Telephone1,
                DeliveryDate = DeliveryDate,
                CurrentFinanceCharge = CurrentFinanceCharge,
                Balance = Balance,
                Change = Change,
                NewBalance = NewBalance,
                JobNumber = JobNumber
            };
        }

    }
}
