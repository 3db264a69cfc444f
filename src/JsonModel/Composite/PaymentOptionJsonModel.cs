/*
 * Copies a payment option's fields one to one into a JSON shape for output. Setters are private,
 * so values come only from the copying constructor or from Json.NET, which can call the private
 * JsonConstructor and write private setters marked JsonProperty. A null source leaves empty
 * strings, zero amounts and an Unknown payment type.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class PaymentOptionJsonModel
    {
        [JsonConstructor]
        private PaymentOptionJsonModel()
        {
            SeqNum = 0;
            DispalyInfo = "";
            Token = "";
            BillingZip = "";
            Expiry = "";
            PreAuthAmount = 0.0;
            RetRef = "";
            PaymentType = Model.Flags.PaymentOptionType.Unknown;
        }

        public PaymentOptionJsonModel(Model.Composite.PaymentOption paymentOption) : this()
        {
            if (paymentOption != null)
            {
                SeqNum = paymentOption.SeqNum;

                DispalyInfo = paymentOption.DispalyInfo;

                Token = paymentOption.Token;

                BillingZip = paymentOption.BillingZip;

                Expiry = paymentOption.Expiry;

                PreAuthAmount = paymentOption.PreAuthAmount;

                RetRef = paymentOption.RetRef;

                PaymentType = paymentOption.PaymentType;
            }
        }

        [JsonProperty]
        public int SeqNum { private set; get; }

        [JsonProperty]
        public string DispalyInfo { private set; get; }

        [JsonProperty]
        public string Token { private set; get; }

        [JsonProperty]
        public string BillingZip { private set; get; }

        [JsonProperty]
        public string Expiry { private set; get; }

        [JsonProperty]
        public double PreAuthAmount { private set; get; }

        [JsonProperty]
        public string RetRef { private set; get; }

        /// <summary>
        /// ZenlavoEnumConverter gets Unknown as its argument, the same value the constructor
        /// defaults to.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Model.Flags.PaymentOptionType.Unknown)]
        public Model.Flags.PaymentOptionType PaymentType { private set; get; }


    }
}
