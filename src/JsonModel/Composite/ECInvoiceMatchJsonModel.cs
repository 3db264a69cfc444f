/*
 * Holds the fields of one ECInvoice_Match as a JSON object: sequence numbers, purchase order
 * number and line, matched quantity, length and width, item identifiers and audit fields. The
 * private parameterless constructor serves Json.NET and sets defaults. The public constructor
 * copies a domain match in, and GenerateModel builds a new domain match from these values.
 * ECInvoiceDetailJsonModel uses the last two to convert each match of a detail line.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// JSON model for Zenlavo.Model.Common.ECInvoice_Match
    /// </summary>
    [JsonObject]
    public class ECInvoiceMatchJsonModel
    {
        #region Constructors

        /// <summary>
        /// Private, so only Json.NET (through JsonConstructor) and the mapping constructor reach
        /// it. Any key a payload leaves out comes through as an empty string, zero, false or a null
        /// timestamp.
        /// </summary>
        [JsonConstructor]
        private ECInvoiceMatchJsonModel()
        {
            this.DetailSeqNum = 0;
            this.SeqNum = 0;
            this.PurchaseOrderNumber = "";
            this.PurchaseOrderLineNumber = 0;
            this.QuantityMatched = 0;
            this.AutoMatched = false;
            this.PurchaseOrderProductCode = "";
            this.ItemNumber = "";
            this.ItemSeqNum = 0;
            this.LengthMatched = 0;
            this.WidthMatched = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null match gives the default object. Otherwise every field is copied from the domain
        /// match, including the inserted and last-changed audit values.
        /// </summary>
        public ECInvoiceMatchJsonModel(Zenlavo.Model.Common.ECInvoice_Match ecinvoice_match) : this()
        {
            if (ecinvoice_match != null)
            {
                this.DetailSeqNum = ecinvoice_match.Detail_SeqNum;
                this.SeqNum = ecinvoice_match.Seq_Num;
                this.PurchaseOrderNumber = ecinvoice_match.PO_Num;
                this.PurchaseOrderLineNumber = ecinvoice_match.PO_Line;
                this.QuantityMatched = ecinvoice_match.Qty_Matched;
                this.AutoMatched = ecinvoice_match.AutoMatched;
                this.PurchaseOrderProductCode = ecinvoice_match.PO_PrCode;
                this.ItemNumber = ecinvoice_match.Item_Num;
                this.ItemSeqNum = ecinvoice_match.Item_SeqNum;
                this.LengthMatched = ecinvoice_match.Len_Matched;
                this.WidthMatched = ecinvoice_match.Wid_Matched;
                this.InsertedBy = ecinvoice_match.InsertedBy;
                this.InsertedDateTime = ecinvoice_match.InsertedDateTime;
                this.LastChangedBy = ecinvoice_match.LastChangedBy;
                this.LastChangedDateTime = ecinvoice_match.LastChangedDateTime;
            }
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Copies only the sequence, purchase order, quantity, item and size fields into a new
        /// ECInvoice_Match. The Inserted and LastChanged properties are not assigned here, so the
        /// result carries whatever the ECInvoice_Match constructor gives them.
        /// </summary>
        public Zenlavo.Model.Common.ECInvoice_Match GenerateModel()
        {
            ECInvoice_Match ecinvoice_match = new ECInvoice_Match();
            try
            {
                ecinvoice_match.Detail_SeqNum = this.DetailSeqNum;
                ecinvoice_match.Seq_Num = this.SeqNum;
                ecinvoice_match.PO_Num = this.PurchaseOrderNumber;
                ecinvoice_match.PO_Line = this.PurchaseOrderLineNumber;
                ecinvoice_match.Qty_Matched = this.QuantityMatched;
                ecinvoice_match.AutoMatched = this.AutoMatched;
                ecinvoice_match.PO_PrCode = this.PurchaseOrderProductCode;
                ecinvoice_match.Item_Num = this.ItemNumber;
                ecinvoice_match.Item_SeqNum = this.ItemSeqNum;
                ecinvoice_match.Len_Matched = this.LengthMatched;
                ecinvoice_match.Wid_Matched = this.WidthMatched;
            }
            catch (Exception)
            {
                // If any assignment throws, the partly filled object is dropped and a freshly
                // constructed ECInvoice_Match is returned instead, so the caller gets a blank
                // match rather than an exception.
                ecinvoice_match = new ECInvoice_Match();
            }
            return ecinvoice_match;

        }

        #endregion

        /// <summary>
        /// No names are given to JsonProperty, so these property names are the JSON keys. The
        /// integer and double fields default to zero when a payload omits them.
        /// </summary>
        [JsonProperty] public int DetailSeqNum { get; set; }
        [JsonProperty] public int SeqNum { get; set; }
        [JsonProperty] public string PurchaseOrderNumber { get; set; }
        [JsonProperty] public int PurchaseOrderLineNumber { get; set; }
        [JsonProperty] public double QuantityMatched { get; set; }
        [JsonProperty] public bool AutoMatched { get; set; }
        [JsonProperty] public string PurchaseOrderProductCode { get; set; }
        [JsonProperty] public string ItemNumber { get; set; }
        [JsonProperty] public int ItemSeqNum { get; set; }
        [JsonProperty] public double LengthMatched { get; set; }
        [JsonProperty] public double WidthMatched { get; set; }
        [JsonProperty] public string InsertedBy { get; set; }
        [JsonProperty] public DateTime? InsertedDateTime { get; set; }
        [JsonProperty] public string LastChangedBy { get; set; }
        [JsonProperty] public DateTime? LastChangedDateTime { get; set; }

    }
}
