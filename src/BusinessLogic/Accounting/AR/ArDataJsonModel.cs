/*
 * Makes a JSON-serializable copy of one ArDueButton aging row, field for field. The public
 * constructor copies each value from the given row, and a null row leaves the defaults in place:
 * zeros, empty strings and null dates. The private constructor marked JsonConstructor lets
 * Json.NET create the object and fill the private setters of the JsonProperty properties when
 * reading JSON.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    [JsonObject]
    public class ArDataJsonModel
    {
        #region constructor/destructor
        /// <summary>
        /// Private so that outside code builds instances only from an ArDueButton, while Json.NET
        /// can still use it when deserializing.
        /// </summary>
        [JsonConstructor]
        private ArDataJsonModel()
        {
            this.InvoiceSeqNum = 0;
            this.InvoiceNumber = "";
            this.CustomerName = "";

            this.CustomerSeqNum = 0;
            // The dates default to null, not to an empty Date, so a null source row serializes
            // with null dates.
            this.InvoiceDate = null;
            this.DeliveredDate = null;
            this.GrandInvoiceTotal = 0;
            this.TotalPaid = 0;
            this.Balance = 0;
            this.Days = 0;
            this.Current = 0;
            this.Over31 = 0;
            this.Over61 = 0;
            this.Over91 = 0;
            this.JobName = "";
            this.JobAddress1 = "";
            this.JobNumber = "";
            this.Telephone1 = "";
        }

        /// <summary>
        /// Copies every property of the source row. Anything added to ArDueButton must also be
        /// added here and given a default in the private constructor.
        /// </summary>
        public ArDataJsonModel(ArDueButton arData) : this()
        {
            if (arData != null)
            {
                this.InvoiceSeqNum = arData.InvoiceSeqNum;
                this.InvoiceNumber = arData.InvoiceNumber;
                this.CustomerName = arData.CustomerName;

                this.CustomerSeqNum = arData.CustomerSeqNum;
                this.InvoiceDate = arData.InvoiceDate;
                this.DeliveredDate = arData.DeliveredDate;
                this.GrandInvoiceTotal = arData.GrandInvoiceTotal;
                this.TotalPaid = arData.TotalPaid;
                this.Balance = arData.Balance;
                this.Days = arData.Days;
                this.Current = arData.Current;
                this.Over31 = arData.Over31;
                this.Over61 = arData.Over61;
                this.Over91 = arData.Over91;
                this.JobName = arData.JobName;
                this.JobAddress1 = arData.JobAddress1;
                this.JobNumber = arData.JobNumber;
                this.Telephone1 = arData.Telephone1;
            }
        }
        #endregion
        #region properties
        [JsonProperty]
        public int InvoiceSeqNum { get; private set; }

        [JsonProperty]
        public string InvoiceNumber { get; private set; }

        [JsonProperty]
        public string CustomerName { get; private set; }

        [JsonProperty]
        public int CustomerSeqNum { get; private set; }

        [JsonProperty]
        public Date InvoiceDate { get; private set; }

        [JsonProperty]
        public Date DeliveredDate { get; private set; }

        [JsonProperty]
        public double GrandInvoiceTotal { get; private set; }

        [JsonProperty]
        public double TotalPaid { get; private set; }

        [JsonProperty]
        public double Balance { get; private set; }

        /// <summary>
        /// Copied from ArDueButton.Days, which the aging query computes from Del_Date and the
        /// latest receipt's Pay_Date.
        /// </summary>
        [JsonProperty]
        public int Days { get; private set; }

        /// <summary>
        /// Current and the three Over buckets carry the rounded balance in whichever bucket the
        /// query chose, with zero in the others.
        /// </summary>
        [JsonProperty]
        public double Current { get; private set; }

        [JsonProperty]
        public double Over31 { get; private set; }

        [JsonProperty]
        public double Over61 { get; private set; }

        [JsonProperty]
        public double Over91 { get; private set; }

        [JsonProperty]
        public string JobName { get; private set; }

        [JsonProperty]
        public string JobAddress1 { get; private set; }

        [JsonProperty]
        public string JobNumber { get; private set; }

        [JsonProperty]
        public string Telephone1 { get; private set; }

        #endregion
    }
}
