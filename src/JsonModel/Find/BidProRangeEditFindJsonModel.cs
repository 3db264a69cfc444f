/*
 * Carries the criteria that select estimates for BidPro range edits between JSON and
 * BidProRangeEditFind. Every list starts null, while EstimateDate starts as a fresh
 * ValueRange<Date>, so an omitted date range still arrives as a value but omitted lists arrive
 * null. GetModel copies each property into a new model unchanged.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class BidProRangeEditFindJsonModel
    {
        [JsonConstructor]
        public BidProRangeEditFindJsonModel()
        {
            ExcludeContractPricing = false;
            EstimateDate = new ValueRange<Date>();
            // This is nullable but defaults to 0, not null. An absent value therefore arrives as
            // 0, and it is null only when the JSON explicitly sends null.
            CustomerSeqNum = 0;
            Project = null;
            Model = null;
            Styles = null;
            ItemNumbers = null;
            Colors = null;
            Areas = null;
            Suppliers = null;
            SerialNumbers = null;
            Stores = null;
            EstimateNumbers = null;
            ProductCodes = null;
        }

        [JsonProperty]
        public bool ExcludeContractPricing { get; set; }

        [JsonProperty]
        public ValueRange<Date> EstimateDate { get; set; }

        [JsonProperty]
        public int? CustomerSeqNum { get; set; }

        [JsonProperty]
        public List<string> Project { get; set; }

        [JsonProperty]
        public List<string> Model { get; set; }

        [JsonProperty]
        public List<string> Styles { get; set; }

        [JsonProperty]
        public List<string> ItemNumbers { get; set; }

        [JsonProperty]
        public List<string> Colors { get; set; }

        [JsonProperty]
        public List<string> Areas { get; set; }

        [JsonProperty]
        public List<string> Suppliers { get; set; }

        [JsonProperty]
        public List<string> SerialNumbers { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> EstimateNumbers { get; set; }

        [JsonProperty]
        public List<string> ProductCodes { get; set; }
        /// <summary>
        /// The lists reach the model as the same List instances, so changes made through either
        /// object are visible in both.
        /// </summary>
        public BidProRangeEditFind GetModel()
        {
            return new BidProRangeEditFind()
            {
                ExcludeContractPricing = ExcludeContractPricing,
                EstimateDate = EstimateDate,
                CustomerSeqNum = CustomerSeqNum,
                Project = Project,
                Model = Model,
                Styles = Styles,
                ItemNumbers = ItemNumbers,
                Colors = Colors,
                Areas = Areas,
                Suppliers = Suppliers,
                SerialNumbers = SerialNumbers,
                Stores = Stores,
                EstimateNumbers = EstimateNumbers,
                ProductCodes = ProductCodes
            };
        }
    }
}
