/*
 * Holds the options for the AR detail report as a JSON-bound object: which report variant to run,
 * the sort order, a customer name, an age-from date range, and settings grouped in regions by the
 * report option they belong to. The parameterless constructor gives every property a default, so a
 * payload that leaves fields out still produces usable values. The enum converters on Report and
 * Sort are passed the same values that the constructor assigns.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    [JsonObject]
    public class ARDetailFindParameters
    {
        [JsonConstructor]
        public ARDetailFindParameters()
        {
            // These defaults match the values handed to the enum converters below, so a
            // default-constructed object and one read from JSON start from the same report and
            // sort.
            Report = ARDetailReportOption.AllAccountActivity;
            Sort = ARCollectionsReportSort.InvoiceNumber;
            CustomerName = "";
            AgeFrom = new ValueRange<Date>();
            PrintLines = false;
            PrintReceipts = false;
            PrintJobNumber = false;
            // The lists start empty rather than null, so a payload that omits them still yields
            // lists that can be enumerated.
            Stores = new List<int>();
            SalesPeople = new List<string>();
            JobTypes = new List<int>();
            RemarkTypes = new List<int>();
            UseBillingQuantity = false;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ARDetailReportOption.AllAccountActivity)]
        public ARDetailReportOption Report { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ARCollectionsReportSort.InvoiceNumber)]
        public ARCollectionsReportSort Sort { get; set; }

        [JsonProperty]
        public string CustomerName { get; set; }

        [JsonProperty]
        public ValueRange<Date> AgeFrom { get; set; }

        #region ARDetailReportOption.Print
        [JsonProperty]
        public bool PrintLines { get; set; }

        [JsonProperty]
        public bool PrintReceipts { get; set; }

        [JsonProperty]
        public bool PrintJobNumber { get; set; }
        #endregion

        #region ARDetailReportOption.StoreOut
        [JsonProperty]
        public List<int> Stores { get; set; }
        #endregion

        #region ARDetailReportOption.Collections
        [JsonProperty]
        public List<string> SalesPeople { get; set; }

        [JsonProperty]
        public List<int> JobTypes { get; set; }

        [JsonProperty]
        public List<int> RemarkTypes { get; set; }
        #endregion

        #region ARDetailReportOption.Totals
        [JsonProperty]
        public bool UseBillingQuantity { get; set; }
        #endregion
    }
}
