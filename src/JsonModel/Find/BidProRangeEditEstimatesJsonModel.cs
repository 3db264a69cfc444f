/*
 * Carries a range-edit request for estimates between JSON and BidProRangeEditEstimates.
 * FieldToChange picks a BidProRangeEditHeader value, FindFilter holds the selection criteria, and
 * the other properties hold the header values and an original/new string pair. An instance is
 * built by deserialization or by setting its properties, and GetModel turns it into the model.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.BidPro;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class BidProRangeEditEstimatesJsonModel
    {
        /// <summary>
        /// Sets FieldToChange to Unknown, every string to null and CustomerSeqNum to 0. FindFilter
        /// is not assigned, so it stays null until the JSON supplies one.
        /// </summary>
        [JsonConstructor]
        public BidProRangeEditEstimatesJsonModel()
        {
            FieldToChange = BidProRangeEditHeader.Unknown;
            OnlyFor = false;
            IsPreview = false;
            Name = null;
            Address1 = null;
            Address2 = null;
            City = null;
            State = null;
            ZIP = null;
            CustomerSeqNum = 0;
            Telephone1 = null;
            Telephone2 = null;
            OriginalString = null;
            NewString = null;
        }

        [JsonProperty]
        public BidProRangeEditHeader FieldToChange { get; set; }

        /// <summary>
        /// This is typed as the model BidProRangeEditFind itself, not a JSON model. Newtonsoft.Json
        /// therefore binds the nested object straight to that type, and GetModel passes it through
        /// as is.
        /// </summary>
        [JsonProperty]
        public BidProRangeEditFind FindFilter { get; set; }

        [JsonProperty]
        public bool OnlyFor { get; set; }

        [JsonProperty]
        public bool IsPreview { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public string Address1 { get; set; }

        [JsonProperty]
        public string Address2 { get; set; }

        [JsonProperty]
        public string City { get; set; }

        [JsonProperty]
        public string State { get; set; }

        [JsonProperty]
        public string ZIP { get; set; }

        [JsonProperty]
        public int CustomerSeqNum { get; set; }

        [JsonProperty]
        public string Telephone1 { get; set; }

        [JsonProperty]
        public string Telephone2 { get; set; }

        [JsonProperty]
        public string OriginalString { get; set; }

        [JsonProperty]
        public string NewString { get; set; }

        /// <summary>
        /// Copies each property, FindFilter included, into a new model without changing any value.
        /// </summary>
        public BidProRangeEditEstimates GetModel()
        {
            return new BidProRangeEditEstimates()
            {
                FindFilter = FindFilter,
                FieldToChange = FieldToChange,
                OnlyFor = OnlyFor,
                IsPreview = IsPreview,
                Name = Name,
                Address1 = Address1,
                Address2 = Address2,
                City = City,
                State = State,
                ZIP = ZIP,
                CustomerSeqNum = CustomerSeqNum,
                Telephone1 = Telephone1,
                Telephone2 = Telephone2,
                OriginalString = OriginalString,
                NewString = NewString
            };
        }
    }
}
