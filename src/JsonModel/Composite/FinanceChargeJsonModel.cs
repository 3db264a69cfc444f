/*
 * Carries a finance charge record between the Model.Composite.FinanceCharge type and JSON. The
 * model constructor copies the model's values into the JSON properties, and GetModel copies them
 * back into a new FinanceCharge, so a record can leave as JSON and come back as a model. Json.Net
 * builds instances through the parameterless constructor and then sets each property found in the
 * JSON. Any field the JSON leaves out keeps the default set there. Dates pass through
 * ZenlavoDateConverter and amounts are doubles.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class FinanceChargeJsonModel
    {
        [JsonConstructor]
        public FinanceChargeJsonModel()
        {
            // These defaults give deserialized objects empty strings rather than null for any
            // missing text field, and null for missing dates.
            Post = false;
            SeqNum = 0;
            StoreCaptionShort = "";
            OrderNumber = "";
            OrderDate = null;
            Name = "";
            Phone = "";
            AgeFrom = null;
            PreviousFinanceCharge = 0;
            CurrentBalance = 0;
            FinanceCharges = 0;
            NewBalance = 0;
            CustomerAddress1 = "";
            CustomerAddress2 = "";
            CustomerCity = "";
            CustomerState = "";
            CustomerZip = "";
            ShipToAddress1 = "";
            ShipToAddress2 = "";
            ShipToCity = "";
            ShipToState = "";
            ShipToZip = "";
            JobNumber = "";
            PONumber = "";
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so those defaults do not
        /// apply. With a null model every string is null rather than empty, numbers are 0, Post is
        /// false and both dates are null.
        /// </summary>
        public FinanceChargeJsonModel(Model.Composite.FinanceCharge inFinanceCharge)
        {
            if (inFinanceCharge != null)
            {
                Post = inFinanceCharge.Post;
                SeqNum = inFinanceCharge.SeqNum;
                // The model names this field StoreShortCaption; the JSON name puts the words in
                // the other order.
                StoreCaptionShort = inFinanceCharge.StoreShortCaption;
                OrderNumber = inFinanceCharge.OrderNumber;
                OrderDate = inFinanceCharge.OrderDate;
                Name = inFinanceCharge.Name;
                Phone = inFinanceCharge.Phone;
                AgeFrom = inFinanceCharge.AgeFrom;
                PreviousFinanceCharge = inFinanceCharge.PreviousFinanceCharge;
                CurrentBalance = inFinanceCharge.CurrentBalance;
                FinanceCharges = inFinanceCharge.FinanceCharges;
                NewBalance = inFinanceCharge.NewBalance;
                CustomerAddress1 = inFinanceCharge.CustomerAddress1;
                CustomerAddress2 = inFinanceCharge.CustomerAddress2;
                CustomerCity = inFinanceCharge.CustomerCity;
                CustomerState = inFinanceCharge.CustomerState;
                CustomerZip = inFinanceCharge.CustomerZip;
                ShipToAddress1 = inFinanceCharge.ShipToAddress1;
                ShipToAddress2 = inFinanceCharge.ShipToAddress2;
                ShipToCity = inFinanceCharge.ShipToCity;
                ShipToState = inFinanceCharge.ShipToState;
                ShipToZip = inFinanceCharge.ShipToZip;
                JobNumber = inFinanceCharge.JobNumber;
                PONumber = inFinanceCharge.PONumber;
            }
        }

        #region Fields

        [JsonProperty]
        public bool Post { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Neither constructor assigns Store, so it is null unless JSON supplies it. GetModel does
        /// not copy it to the model.
        /// </summary>
        [JsonProperty]
        public string Store { get; set; }

        [JsonProperty]
        public string StoreCaptionShort { get; set; }

        [JsonProperty]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Dates go through ZenlavoDateConverter, so the JSON date format is set by that converter
        /// and not by Json.Net's default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public string Phone { get; set; }

        /// <summary>
        /// AgeFrom uses the same converter as OrderDate, so both dates share one JSON format.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date AgeFrom { get; set; }

        [JsonProperty]
        public double PreviousFinanceCharge { get; set; }

        [JsonProperty]
        public double CurrentBalance { get; set; }

        [JsonProperty]
        public double FinanceCharges { get; set; }

        [JsonProperty]
        public double NewBalance { get; set; }

        /// <summary>
        /// TotalFinanceCharge is separate from FinanceCharges. No constructor sets it and GetModel
        /// leaves it out, so it stays 0 unless JSON supplies a value, and that value never reaches
        /// the model.
        /// </summary>
        [JsonProperty]
        public double TotalFinanceCharge { get; set; }

        [JsonProperty]
        public string CustomerAddress1 { get; set; }

        [JsonProperty]
        public string CustomerAddress2 { get; set; }

        [JsonProperty]
        public string CustomerCity { get; set; }

        [JsonProperty]
        public string CustomerState { get; set; }

        [JsonProperty]
        public string CustomerZip { get; set; }

        [JsonProperty]
        public string ShipToAddress1 { get; set; }

        [JsonProperty]
        public string ShipToAddress2 { get; set; }

        [JsonProperty]
        public string ShipToCity { get; set; }

        [JsonProperty]
        public string ShipToState { get; set; }

        [JsonProperty]
        public string ShipToZip { get; set; }

        [JsonProperty]
        public string JobNumber { get; set; }

        [JsonProperty]
        public string PONumber { get; set; }
        #endregion Fields

        /// <summary>
        /// A new FinanceCharge is created with its parameterless constructor on every call. Any
        /// model property not named in the initializer keeps that constructor's value rather than
        /// anything from this object.
        /// </summary>
        public Model.Composite.FinanceCharge GetModel()
        {
            return new Model.Composite.FinanceCharge()
            {
                Post = Post,
                SeqNum = SeqNum,
                StoreShortCaption = StoreCaptionShort,
                OrderNumber = OrderNumber,
                OrderDate = OrderDate,
                Name = Name,
                Phone = Phone,
                AgeFrom = AgeFrom,
                PreviousFinanceCharge = PreviousFinanceCharge,
                CurrentBalance = CurrentBalance,
                FinanceCharges = FinanceCharges,
                NewBalance = NewBalance,
                CustomerAddress1 = CustomerAddress1,
                CustomerAddress2 = CustomerAddress2,
                CustomerCity = CustomerCity,
                CustomerState = CustomerState,
                CustomerZip = CustomerZip,
                ShipToAddress1 = ShipToAddress1,
                ShipToAddress2 = ShipToAddress2,
                ShipToCity = ShipToCity,
                ShipToState = ShipToState,
                ShipToZip = ShipToZip,
                JobNumber = JobNumber,
                PONumber = PONumber
            };
        }
    }
}
