/*
 * Holds one booked-but-not-job-costed grid row in a form Json.NET can read and write, with public
 * setters and a copy constructor from the model row.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class BookedNotJobCostedJsonModel
    {
        [JsonProperty]
        public string StoreCaptionLong { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        [JsonProperty]
        public string CustomerName { get; set; }
        [JsonProperty]
        public Date BilledDate { get; set; }
        [JsonProperty]
        public Date BookedDate { get; set; }
        [JsonProperty]
        public string SalesPerson1 { get; set; }
        [JsonProperty]
        public string SalesPerson2 { get; set; }
        [JsonProperty]
        public double GrandTotal { get; set; }
        [JsonProperty]
        public bool JobCostedReady { get; set; }

        /// <summary>
        /// Json.NET uses this, and so can callers that build rows by hand. Both dates start null
        /// because Date is a type that accepts null, strings start empty, and the total starts at
        /// zero.
        /// </summary>
        [JsonConstructor]
        public BookedNotJobCostedJsonModel()
        {
            this.StoreCaptionLong = "";
            this.InvoiceNumber = "";
            this.CustomerName = "";
            this.BilledDate = null;
            this.BookedDate = null;
            this.SalesPerson1 = "";
            this.SalesPerson2 = "";
            this.GrandTotal = 0;
            this.JobCostedReady = false;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one and has no null check, so b
        /// must not be null. Any null string on b is kept as null rather than replaced with an
        /// empty string.
        /// </summary>
        public BookedNotJobCostedJsonModel(Zenlavo.Model.GridDataSources.BookedNotJobCosted b)
        {
            this.StoreCaptionLong = b.StoreCaptionLong;
            this.InvoiceNumber = b.InvoiceNumber;
            this.CustomerName = b.CustomerName;
            this.BilledDate = b.BilledDate;
            this.BookedDate = b.BookedDate;
            this.SalesPerson1 = b.SalesPerson1;
            this.SalesPerson2 = b.SalesPerson2;
            this.GrandTotal = b.GrandTotal;
            this.JobCostedReady = b.JobCostedReady;
        }
    }
}
