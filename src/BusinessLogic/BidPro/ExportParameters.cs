/*
 * Collects the options for exporting a BidPro estimate: order header values, which lines to send,
 * details for an overage customer, which notes to carry over, and pricing switches. The internal
 * constructor seeds every option, several of them from DbLogon.SystemConfiguration settings read
 * at that moment. The public constructor adds the estimate's PO number, job type and line numbers
 * on top of those defaults. IsLineSelected is the test for whether a given line takes part.
 */
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.BidPro
{
    public class ExportParameters
    {
        /// <summary>
        /// Reads the order entry and BidPro settings from DbLogon.SystemConfiguration, so that
        /// configuration must be loaded before an instance is made.
        /// </summary>
        internal ExportParameters()
        {
            this.AsWebOrder = false;
            this.InvoiceNumber = "";
            this.PoNumber = "";
            // The order date is taken at the moment the object is built.
            this.OrderDate = Zenlavo.Model.Types.Date.Now;
            this.DeliverDate = null;
            this.CustomerType = DbLogon.SystemConfiguration.OrderEntry.DefaultCustomerTypeSeqNum;

            // While AllLines is true, IsLineSelected ignores the Lines list entirely.
            this.AllLines = true;
            this.Lines = new List<int>();

            this.CreateOverage = false;
            this.OverageCustomerSeqNum = 0;
            this.OverageCustomerFirstName = "";
            this.OverageCustomerLastName = "";
            this.OverageCustomerAddress1 = "";
            this.OverageCustomerAddress2 = "";
            this.OverageCustomerCity = "";
            this.OverageCustomerState = "";
            this.OverageCustomerZip = "";
            this.OverageCustomerEmail = "";

            this.ExportCustomNoteToOrder = DbLogon.SystemConfiguration.BidProSettings.ExportCustomNoteToOrder;
            this.ExportCustomNoteToWorkOrder = DbLogon.SystemConfiguration.BidProSettings.ExportCustomNoteToWorkOrder;
            this.ExportInternalNoteToOrder = DbLogon.SystemConfiguration.BidProSettings.ExportInternalNoteToOrder;
            this.ExportInternalLineNotesToOrderLines = DbLogon.SystemConfiguration.BidProSettings.ExportInternalLineNoteToOrderLines;
            this.ExportLineNotesToOrderLines = DbLogon.SystemConfiguration.BidProSettings.ExportLineNotesToOrderEntryLine;
            this.ExportLineNotesToWorkOrderLines = DbLogon.SystemConfiguration.BidProSettings.ExportLineNotesToWorkOrderLine;

            this.CombineAndAppendSimilarLines = false;

            this.ExportPricesAndTotals = true;
            this.UpateContractPricingOnEstimateBeforeExporting = DbLogon.SystemConfiguration.BidProSettings.UpdateContractPricingBeforeExport;
        }

        /// <summary>
        /// A null estimate leaves the defaults in place. AllLines stays true even after Lines is
        /// filled, so every line stays selected until the caller sets AllLines to false.
        /// </summary>
        public ExportParameters(BidProEstimate estimate)
            : this()
        {
            if (estimate != null)
            {
                this.InvoiceNumber = "";
                this.PoNumber = estimate.PONumber;
                // The estimate's job type replaces the configured default customer type.
                this.CustomerType = estimate.JobType;

                foreach (BidProLine line in estimate.Lines)
                {
                    this.Lines.Add(line.LineNumber);
                }
            }
        }

        public bool AsWebOrder { get; set;
        }
        public string InvoiceNumber { get; set;
        }
        public string PoNumber { get; set;
        }
        public Date OrderDate { get; set;
        }
        public Date DeliverDate { get; set;
        }
        public int CustomerType { get; set;
        }

        public bool AllLines { get; set; }
        public List<int> Lines { get; set; }

        public bool CreateOverage { get; set; }
        public int OverageCustomerSeqNum { get; set; }
        public string OverageCustomerFirstName { get; set; }
        public string OverageCustomerLastName { get; set; }
        public string OverageCustomerAddress1 { get; set; }
        public string OverageCustomerAddress2 { get; set; }
        public string OverageCustomerCity { get; set; }
        public string OverageCustomerState { get; set; }
        public string OverageCustomerZip { get; set; }
        public string OverageCustomerEmail { get; set; }

        public bool ExportCustomNoteToOrder { get; set; }
        public bool ExportCustomNoteToWorkOrder { get; set; }

        public bool ExportInternalNoteToOrder { get; set; }
        public bool ExportInternalLineNotesToOrderLines { get; set; }

        public bool ExportLineNotesToOrderLines { get; set; }
        public bool ExportLineNotesToWorkOrderLines { get; set; }

        public bool CombineAndAppendSimilarLines { get; set; }

        public bool ExportPricesAndTotals { get; set; }
        public bool UpateContractPricingOnEstimateBeforeExporting { get; set; }

        /// <summary>
        /// Returns true when AllLines is set or the number is in Lines; duplicates in Lines make no
        /// difference. With AllLines false and Lines set to null, the Contains call throws.
        /// </summary>
        public bool IsLineSelected(int lineNumber)
        {
            if (AllLines || Lines.Contains(lineNumber))
            {
                return true;
            }

            return false;
        }
    }
}
