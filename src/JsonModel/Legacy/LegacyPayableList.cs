/*
 * Defines the JSON input shape for a batch of payables: a list of payables, each with header
 * fields and a list of detail lines. The constructors are private and marked for Newtonsoft, so
 * instances come from deserialization. LegacyPayableDetail.GetModel converts one detail line into
 * the business PayableDetail.
 */
using System.Collections.Generic;

using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model;
using Zenlavo.Model.Composite;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{

    [JsonObject]
    public class LegacyPayable
    {
        /// <summary>
        /// Sets every field so properties missing from the JSON stay as empty strings, zero, false
        /// or an empty detail list instead of null.
        /// </summary>
        [JsonConstructor]
        private LegacyPayable()
        {
            InvoiceNumber = "";
            LinkToOrder = "";
            // Dates are held as the strings the JSON supplies, without parsing.
            InvoiceDate = "";
            Supplier = "";
            DueDate = "";
            DiscountRate = 0.0;
            Discountable = 0.0;
            NonDiscountable = 0.0;
            GstIncluded = false;
            GSTAccountCode = "";
            Note = "";
            RemiteNote = "";
            PayableDetails = new List<LegacyPayableDetail>();
        }

        [JsonProperty]
        public string InvoiceNumber { get; set; }
        [JsonProperty]
        public string LinkToOrder { get; set; }
        [JsonProperty]
        public string InvoiceDate { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string DueDate { get; set; }
        [JsonProperty]
        public double DiscountRate { get; set; }
        [JsonProperty]
        public double Discountable { get; set; }
        [JsonProperty]
        public double NonDiscountable { get; set; }
        [JsonProperty]
        public bool GstIncluded { get; set; }
        [JsonProperty]
        public string GSTAccountCode { get; set; }
        [JsonProperty]
        public string Note { get; set; }
        [JsonProperty]
        public string RemiteNote { get; set; }
        [JsonProperty]
        public List<LegacyPayableDetail> PayableDetails { get; set; }
    }

    [JsonObject]
    public class LegacyPayableDetail
    {
        [JsonConstructor]
        private LegacyPayableDetail()
        {
            Store = 0;
            Account = "";
            SubAccount = "";
            Amount = 0;
            Comment = "";
            GstCodeSeqNum = 0;
        }

        /// <summary>
        /// Builds an APDetail from the JSON fields and wraps it in a PayableDetail. SubAccount is
        /// converted to an int with 0 as the fallback, so "12" becomes 12.
        /// </summary>
        public PayableDetail GetModel()
        {
            return new PayableDetail(new Zenlavo.Model.Common.APDetail()
            {
                Store_Loc = Store,
                Act = Account,
                Sub = Utility.Utilities.ConvertType<int>(this.SubAccount, 0),
                Amt = Amount,
                APDetailComment = Comment,
                GSTCodeSeqNum = GstCodeSeqNum
            }, false, false);
        }

        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public string Account { get; set; }
        [JsonProperty]
        public string SubAccount { get; set; }
        [JsonProperty]
        public double Amount { get; set; }
        [JsonProperty]
        public string Comment { get; set; }
        [JsonProperty]
        public int GstCodeSeqNum { get; set; }
    }

    [JsonObject]
    public class LegacyPayableList
    {
        /// <summary>
        /// Starts with an empty Payables list, so a body with no Payables property still yields an
        /// empty batch instead of null.
        /// </summary>
        [JsonConstructor]
        private LegacyPayableList()
        {
            Payables = new List<LegacyPayable>();
        }

        [JsonProperty]
        public List<LegacyPayable> Payables { get; private set; }
    }

}
