/*
 * Response models for saving an order. OrderSaveResponse carries the header outcome in
 * HeaderSaveResponse, the invoice totals, the saved Order, and LineSaveResponse entries keyed by
 * an integer. Instances are built internally from an error message, an exception, a saved order,
 * or a legacy save response whose values are copied field by field. Because the parameterless
 * constructors start with the error flag set, only the order and legacy paths can produce a
 * non-error response.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.Core.Api {
    [JsonObject]
    public class OrderSaveResponse {
        /// <summary>
        /// Starts as an error with a "No operation" header message. LineSaveResponses begins as an
        /// empty dictionary so the legacy constructor can add to it.
        /// </summary>
        [JsonConstructor]
        private OrderSaveResponse() {
            IsError = true;
            Message = new HeaderSaveResponse(IsError, "No operation");
            Order = null;
            LineSaveResponses = new Dictionary<int, LineSaveResponse>();
        }

        internal OrderSaveResponse(string errorMessage) : this() {
            IsError = true;
            Message = new HeaderSaveResponse(IsError, errorMessage);
        }

        /// <summary>
        /// Only the exception's message is kept; the exception object itself is not stored.
        /// </summary>
        internal OrderSaveResponse(Exception exception) : this(exception.Message) { }

        /// <summary>
        /// Success path: the header message is empty, and all totals and line results keep their
        /// defaults.
        /// </summary>
        internal OrderSaveResponse(Order order) : this() {
            IsError = false;
            Order = order;
            Message = new HeaderSaveResponse(IsError, "");
        }

        internal OrderSaveResponse(LegacyOrderSaveResponse legacyOrderSaveResponse) : this() {
            this.SeqNum = legacyOrderSaveResponse.SeqNum;
            this.IsError = legacyOrderSaveResponse.IsError;
            this.CustomerSeqNum = legacyOrderSaveResponse.CustomerSeqNum;
            this.IsQuote = legacyOrderSaveResponse.IsQuote;
            this.InvoiceNumber = legacyOrderSaveResponse.InvoiceNumber;
            this.OrderSaved = legacyOrderSaveResponse.OrderSaved;
            this.MaterialOnly = legacyOrderSaveResponse.MaterialOnly;
            this.Labor = legacyOrderSaveResponse.Labor;
            this.MiscCharges = legacyOrderSaveResponse.MiscCharges;
            this.SalesTax = legacyOrderSaveResponse.SalesTax;
            this.MiscTax = legacyOrderSaveResponse.MiscTax;
            this.InvoiceTotal = legacyOrderSaveResponse.InvoiceTotal;
            this.GrandInvoiceTotal = legacyOrderSaveResponse.GrandInvoiceTotal;
            this.Balance = legacyOrderSaveResponse.Balance;
            this.ApplyRecycleFee = legacyOrderSaveResponse.ApplyRecycleFee;
            this.SqydCarpet = legacyOrderSaveResponse.SqydCarpet;
            this.RecycleFee = legacyOrderSaveResponse.RecycleFee;
            // The header object created by the parameterless constructor is updated in place
            // rather than replaced.
            this.Message.Error = legacyOrderSaveResponse.Message.Error;
            this.Message.Message = legacyOrderSaveResponse.Message.Message;
            // Converts the legacy order by serializing it to JSON and reading that JSON back as an
            // Order, so only properties whose JSON names match carry over.
            Order = Newtonsoft.Json.JsonConvert.DeserializeObject<Order>(JsonConvert.SerializeObject(legacyOrderSaveResponse.Order));
            // Each legacy line result is wrapped and kept under its original key.
            foreach(KeyValuePair<int, LegacyLineSaveResponse> entry in legacyOrderSaveResponse.LineSaveResponses) {
                LineSaveResponses.Add(entry.Key, new LineSaveResponse(entry.Value));
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public bool IsError { get; private set; }

        [JsonProperty]
        public int CustomerSeqNum { get; private set; }

        [JsonProperty]
        public bool IsQuote { get; private set; }

        [JsonProperty]
        public string InvoiceNumber { get; private set; }

        [JsonProperty]
        public bool OrderSaved { get; private set; }

        [JsonProperty]
        public double MaterialOnly { get; private set; }

        [JsonProperty]
        public double Labor { get; private set; }

        [JsonProperty]
        public double MiscCharges { get; private set; }

        [JsonProperty]
        public double SalesTax { get; private set; }

        [JsonProperty]
        public double MiscTax { get; private set; }

        [JsonProperty]
        public double InvoiceTotal { get; private set; }

        [JsonProperty]
        public double GrandInvoiceTotal { get; private set; }

        [JsonProperty]
        public double Balance { get; private set; }

        [JsonProperty]
        public bool ApplyRecycleFee { get; private set; }

        [JsonProperty]
        public double SqydCarpet { get; private set; }

        [JsonProperty]
        public double RecycleFee { get; private set; }

        [JsonProperty]
        public HeaderSaveResponse Message { get; private set; }

        [JsonProperty]
        public Order Order { get; internal set; }

        [JsonProperty]
        public Dictionary<int, LineSaveResponse> LineSaveResponses { get; private set; }

        public override string ToString() {
            return InvoiceNumber + " " + OrderSaved.ToString();
        }
    }

    [JsonObject]
    public class HeaderSaveResponse {
        /// <summary>
        /// Used for deserialization; it starts as an error with placeholder text until the JSON
        /// supplies values.
        /// </summary>
        [JsonConstructor]
        private HeaderSaveResponse() {
            Error = true;
            Message = "default constructor";
        }

        internal HeaderSaveResponse(bool headerError, string headerMessage) {
            Error = headerError;
            Message = headerMessage;
        }

        [JsonProperty]
        public bool Error { get; internal set; }

        [JsonProperty]
        public string Message { get; internal set; }

        public override string ToString() {
            return "[Header] : " + Error.ToString() + " " + Message;
        }
    }

    [JsonObject]
    public class LineSaveResponse {
        [JsonConstructor]
        private LineSaveResponse() {
            Saved = false;
            UID = 0;
            SeqNum = 0;
            LineNumber = 0;
            LineTotal = 0.0;
            ActionFlag = ActionFlag.None;
            Message = "Default Constructor";
        }

        /// <summary>
        /// UID is always reset to 0, since the legacy line offers none to copy.
        /// </summary>
        internal LineSaveResponse(LegacyLineSaveResponse llsr) : this() {
            Saved = llsr.Saved;
            UID = 0;
            SeqNum = llsr.SeqNum;
            LineNumber = llsr.LineNumber;
            LineTotal = llsr.LineTotal;
            ActionFlag = llsr.ActionFlag;
            Message = llsr.Message;
        }
        /// <summary>
        /// Internal identifier kept out of both JSON serializers.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public int UID { get; internal set; }

        [JsonProperty]
        public int SeqNum { get; internal set; }

        [JsonProperty]
        public int LineNumber { get; internal set; }

        [JsonProperty]
        public bool Saved { get; internal set; }

        [JsonProperty]
        public double LineTotal { get; internal set; }

        /// <summary>
        /// Serialized as the enum name rather than its number.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ActionFlag ActionFlag { get; internal set; }

        [JsonProperty]
        public string Message { get; internal set; }

        public override string ToString() {
            return LineNumber.ToString() + " " + Saved.ToString();
        }
    }
}
