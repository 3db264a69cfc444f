/*
 * Moves the options for an export between JSON and the business ExportParameters object, in both
 * directions. Json.NET builds it through the private constructor, which seeds the note-export and
 * contract-pricing flags from the BidPro settings in SystemConfiguration and the customer type
 * from the order-entry default, and then overwrites only the properties present in the JSON. The
 * public constructor copies an existing ExportParameters in for sending out, and GetModel copies
 * the values back into a new ExportParameters for the business layer. The line list is copied
 * element by element in both directions, so neither side shares the other's list.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.BidPro;
using static Zenlavo.Database.DbLogon;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using NLog;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.BidPro
{
    /// <summary>
    /// Two-way JSON form of ExportParameters. The constructor and GetModel each list their fields
    /// by hand, so a new property has to be added to both.
    /// </summary>
    [JsonObject]
    public class ExportParametersJsonModel
    {
        /// <summary>
        /// These defaults decide what a request gets for any property it leaves out. For example,
        /// JSON holding only InvoiceNumber yields AllLines true, ExportPricesAndTotals true,
        /// OrderDate set to Date.Now, and note flags as currently configured.
        /// </summary>
        [JsonConstructor]
        private ExportParametersJsonModel()
        {
            AsWebOrder = false;
            InvoiceNumber = "";
            PoNumber = "";
            OrderDate = Date.Now;
            // DeliverDate has no default value and stays null unless it is supplied.
            DeliverDate = null;
            // The customer type is held as a sequence number and defaults to the configured
            // order-entry default.
            CustomerType = SystemConfiguration.OrderEntry.DefaultCustomerTypeSeqNum;
            AllLines = true;
            Lines = new List<int>();
            CreateOverage = false;
            OverageCustomerSeqNum = 0;
            OverageCustomerFirstName = "";
            OverageCustomerLastName = "";
            OverageCustomerAddress1 = "";
            OverageCustomerAddress2 = "";
            OverageCustomerCity = "";
            OverageCustomerState = "";
            OverageCustomerZip = "";
            OverageCustomerEmail = "";
            // Each note flag follows the current BidPro settings, so changing those settings
            // changes what a request that omits the flag will get.
            ExportCustomNoteToOrder = SystemConfiguration.BidProSettings.ExportCustomNoteToOrder;
            ExportCustomNoteToWorkOrder = SystemConfiguration.BidProSettings.ExportCustomNoteToWorkOrder;
            ExportInternalNoteToOrder = SystemConfiguration.BidProSettings.ExportInternalNoteToOrder;
            ExportInternalLineNotesToOrderLines = SystemConfiguration.BidProSettings.ExportInternalLineNoteToOrderLines;
            ExportLineNotesToOrderLines = SystemConfiguration.BidProSettings.ExportLineNotesToOrderEntryLine;
            ExportLineNotesToWorkOrderLines = SystemConfiguration.BidProSettings.ExportLineNotesToWorkOrderLine;
            CombineAndAppendSimilarLines = false;
            // Prices and totals are exported unless a request sets this to false, while merging
            // similar lines stays off unless it is requested.
            ExportPricesAndTotals = true;
            UpateContractPricingOnEstimateBeforeExporting = SystemConfiguration.BidProSettings.UpdateContractPricingBeforeExport;
        }

        /// <summary>
        /// Chaining to the default constructor makes sure Lines exists before the loop adds to it;
        /// a null argument leaves the defaults based on configuration in place.
        /// </summary>
        public ExportParametersJsonModel(ExportParameters exportParameters)
            : this()
        {
            if (exportParameters != null)
            {
                AsWebOrder = exportParameters.AsWebOrder;
                InvoiceNumber = exportParameters.InvoiceNumber;
                PoNumber = exportParameters.PoNumber;
                OrderDate = exportParameters.OrderDate;
                DeliverDate = exportParameters.DeliverDate;
                CustomerType = exportParameters.CustomerType;
                AllLines = exportParameters.AllLines;
                // Line numbers are added one at a time to this object's own list, so the source
                // list is not shared.
                foreach (int line in exportParameters.Lines)
                {
                    Lines.Add(line);
                }
                CreateOverage = exportParameters.CreateOverage;
                OverageCustomerFirstName = exportParameters.OverageCustomerFirstName;
                OverageCustomerLastName = exportParameters.OverageCustomerLastName;
                OverageCustomerAddress1 = exportParameters.OverageCustomerAddress1;
                OverageCustomerAddress2 = exportParameters.OverageCustomerAddress2;
                OverageCustomerCity = exportParameters.OverageCustomerCity;
                OverageCustomerState = exportParameters.OverageCustomerState;
                OverageCustomerZip = exportParameters.OverageCustomerZip;
                OverageCustomerEmail = exportParameters.OverageCustomerEmail;
                ExportCustomNoteToOrder = exportParameters.ExportCustomNoteToOrder;
                ExportCustomNoteToWorkOrder = exportParameters.ExportCustomNoteToWorkOrder;
                ExportInternalNoteToOrder = exportParameters.ExportInternalNoteToOrder;
                ExportInternalLineNotesToOrderLines = exportParameters.ExportInternalLineNotesToOrderLines;
                ExportLineNotesToOrderLines = exportParameters.ExportLineNotesToOrderLines;
                ExportLineNotesToWorkOrderLines = exportParameters.ExportLineNotesToWorkOrderLines;
                CombineAndAppendSimilarLines = exportParameters.CombineAndAppendSimilarLines;
                ExportPricesAndTotals = exportParameters.ExportPricesAndTotals;
                UpateContractPricingOnEstimateBeforeExporting = exportParameters.UpateContractPricingOnEstimateBeforeExporting;
            }
        }

        [JsonProperty]
        public bool AsWebOrder { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public string PoNumber { get; set; }

        [JsonProperty]
        public Date OrderDate { get; set; }

        [JsonProperty]
        public Date DeliverDate { get; set; }

        [JsonProperty]
        public int CustomerType { get; set; }

        [JsonProperty]
        public bool AllLines { get; set; }

        /// <summary>
        /// Line numbers to export; order and duplicates pass through unchanged in both directions.
        /// </summary>
        [JsonProperty]
        public List<int> Lines { get; set; }

        [JsonProperty]
        public bool CreateOverage { get; set; }

        [JsonProperty]
        public int OverageCustomerSeqNum { get; set; }

        [JsonProperty]
        public string OverageCustomerFirstName { get; set; }

        [JsonProperty]
        public string OverageCustomerLastName { get; set; }

        [JsonProperty]
        public string OverageCustomerAddress1 { get; set; }

        [JsonProperty]
        public string OverageCustomerAddress2 { get; set; }

        [JsonProperty]
        public string OverageCustomerCity { get; set; }

        [JsonProperty]
        public string OverageCustomerState { get; set; }

        [JsonProperty]
        public string OverageCustomerZip { get; set; }

        [JsonProperty]
        public string OverageCustomerEmail { get; set; }

        [JsonProperty]
        public bool ExportCustomNoteToOrder { get; set; }

        [JsonProperty]
        public bool ExportCustomNoteToWorkOrder { get; set; }

        [JsonProperty]
        public bool ExportInternalNoteToOrder { get; set; }

        [JsonProperty]
        public bool ExportInternalLineNotesToOrderLines { get; set; }

        [JsonProperty]
        public bool ExportLineNotesToOrderLines { get; set; }

        [JsonProperty]
        public bool ExportLineNotesToWorkOrderLines { get; set; }

        [JsonProperty]
        public bool CombineAndAppendSimilarLines { get; set; }

        [JsonProperty]
        public bool ExportPricesAndTotals { get; set; }

        [JsonProperty]
        public bool UpateContractPricingOnEstimateBeforeExporting { get; set; }

        /// <summary>
        /// Builds a new ExportParameters from the current property values on each call, so later
        /// changes to the returned object do not flow back into this model.
        /// </summary>
        public ExportParameters GetModel()
        {
            ExportParameters model = new ExportParameters();

            model.AsWebOrder = this.AsWebOrder;
            model.InvoiceNumber = this.InvoiceNumber;
            model.PoNumber = this.PoNumber;
            model.OrderDate = this.OrderDate;
            model.DeliverDate = this.DeliverDate;
            model.CustomerType = this.CustomerType;
            model.AllLines = this.AllLines;
            // Appends to the model's own Lines list, so the result holds the same numbers in the
            // same order without sharing this object's list.
            foreach (int line in this.Lines)
            {
                model.Lines.Add(line);
            }
            model.CreateOverage = this.CreateOverage;
            model.OverageCustomerFirstName = this.OverageCustomerFirstName;
            model.OverageCustomerLastName = this.OverageCustomerLastName;
            model.OverageCustomerAddress1 = this.OverageCustomerAddress1;
            model.OverageCustomerAddress2 = this.OverageCustomerAddress2;
            model.OverageCustomerCity = this.OverageCustomerCity;
            model.OverageCustomerState = this.OverageCustomerState;
            model.OverageCustomerZip = this.OverageCustomerZip;
            model.OverageCustomerEmail = this.OverageCustomerEmail;
            model.ExportCustomNoteToOrder = this.ExportCustomNoteToOrder;
            model.ExportCustomNoteToWorkOrder = this.ExportCustomNoteToWorkOrder;
            model.ExportInternalNoteToOrder = this.ExportInternalNoteToOrder;
            model.ExportInternalLineNotesToOrderLines = this.ExportInternalLineNotesToOrderLines;
            model.ExportLineNotesToOrderLines = this.ExportLineNotesToOrderLines;
            model.ExportLineNotesToWorkOrderLines = this.ExportLineNotesToWorkOrderLines;
            model.CombineAndAppendSimilarLines = this.CombineAndAppendSimilarLines;
            model.ExportPricesAndTotals = this.ExportPricesAndTotals;
            model.UpateContractPricingOnEstimateBeforeExporting = this.UpateContractPricingOnEstimateBeforeExporting;

            return model;
        }
    }
}//end namespace
