/*
 * Wraps billing-group grid rows as Json.NET objects whose properties only the row constructor or
 * the deserializer can set. ToList maps a whole list through that constructor, and the private
 * constructor supplies the defaults for both paths.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class BillingGroupDataRowJsonModel
    {
        /// <summary>
        /// Json.NET calls this when deserializing and then sets only the keys present in the JSON,
        /// so missing keys keep these zero, empty or false values. The row constructor chains here
        /// so that a null row gets the same defaults.
        /// </summary>
        [JsonConstructor]
        private BillingGroupDataRowJsonModel() 
        {
            SeqNum = 0;
            PrimaryInvoice = 0;
            PrimaryInvoiceNumber = "";
            Description = "";
            ProjectNumber = "";
            PartialBillingGroup = false;
        }

        public BillingGroupDataRowJsonModel(Zenlavo.Model.GridDataSources.BillingGroupDataRow row) : this()
        {
            if (row != null)
            {
                this.SeqNum = row.SeqNum;
                this.PrimaryInvoice = row.PrimaryInvoice;
                this.PrimaryInvoiceNumber = row.PrimaryInvoiceNumber;
                this.Description = row.Description;
                this.ProjectNumber = row.ProjectNumber;
                this.PartialBillingGroup = row.PartialBillingGroup;
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public int PrimaryInvoice { get; private set; }

        [JsonProperty]
        public string PrimaryInvoiceNumber { get; private set; }

        [JsonProperty]
        public string Description { get; private set; }

        [JsonProperty]
        public string ProjectNumber { get; private set; }

        [JsonProperty]
        public bool PartialBillingGroup { get; private set; }

        /// <summary>
        /// A null list gives an empty list. A null element is not skipped: [rowA, null] gives two
        /// entries, and the second holds only the defaults.
        /// </summary>
        public static List<BillingGroupDataRowJsonModel> ToList(List<Zenlavo.Model.GridDataSources.BillingGroupDataRow> rows)
        {
            List<BillingGroupDataRowJsonModel> rtn = new List<BillingGroupDataRowJsonModel>();

            if (rows != null)
            {
                foreach (var row in rows)
                {
                    rtn.Add(new BillingGroupDataRowJsonModel(row));
                }
            }

            return rtn;
        }
    }
}
