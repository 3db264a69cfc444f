/*
 * Carries an invoice header's sequence numbers, invoice type, measure and promise dates and two
 * salesperson names for JSON. The internal constructor loads the original-invoice header for a PO
 * number through Header.Get and copies its values. When no header is found the defaults stay:
 * zeros, OriginalInvoice, null dates and empty names.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>Defines a JSON model for invoice header information</summary>
    [JsonObject]
    public class HeaderInfo
    {
        /// <summary>
        /// Json.NET calls this and then sets properties through their private setters, so
        /// properties absent from the JSON keep these defaults.
        /// </summary>
        [JsonConstructor]
        public HeaderInfo()
        {
            this.SeqNum = 0;
            this.CustomerSeqNum = 0;
            this.InvoiceType = Model.Flags.InvoiceType.OriginalInvoice;
            this.MeasureDate = null;
            this.PromiseDate = null;
            this.Salesperson1 = "";
            this.Salesperson2 = "";
        }

        /// <summary>
        /// Only the OriginalInvoice header is requested, so other invoice types for the same PO
        /// number are not read here. Inv_Type goes through GetInvoiceType rather than being copied
        /// directly.
        /// </summary>
        internal HeaderInfo(string poNumber) : this()
        {
            var header = Header.Get(poNumber, Model.Flags.InvoiceType.OriginalInvoice);

            if(null != header)
            {
                this.SeqNum = header.SeqNum;
                this.CustomerSeqNum = header.CustSeqNum;
                this.InvoiceType = header.Inv_Type.GetInvoiceType();
                this.MeasureDate = header.MeasureDate;
                this.PromiseDate = header.Prom_Date;
                this.Salesperson1 = header.Salesman1;
                this.Salesperson2 = header.Salesman2;
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public int CustomerSeqNum { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.InvoiceType.OriginalInvoice)]
        public InvoiceType InvoiceType { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date MeasureDate { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date PromiseDate { get; private set; }

        [JsonProperty]
        public string Salesperson1 { get; private set; }

        [JsonProperty]
        public string Salesperson2 { get; private set; }
    }
}
