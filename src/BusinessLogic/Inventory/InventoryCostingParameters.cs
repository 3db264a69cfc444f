/*
 * Carries the invoice header, extra costs and inventory rows for an inventory costing post, and
 * checks them before posting. A caller fills InventoryCostingParameters either field by field or
 * from an e-commerce invoice plus its matched rows. Validate or Validation then delegates to
 * InventoryCostingParametersValidator through GetDataValidator. The two static helpers form a
 * round trip for e-commerce invoices: one flattens the inventory rows matched to invoice lines
 * into a list unique by sequence number, and the other copies updated costs from such a list back
 * onto those matches.
 */
using System;
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Accounting.GeneralLedger;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Inventory
{
    /// <summary>
    /// Parameter object passed from the UI to the Inventory CostingPost Operation
    ///
    /// <b>DATA VALIDATION</b>
    ///
    /// <i>InventoryCostingParametersValidator</i>
    /// </summary>
    public class InventoryCostingParameters
    {
        #region Class Variables
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(InventoryCostingParameters).FullName);
        #endregion

        #region Attributes And Properties
        public string Supplier { get; set; }

        public string InvoiceNumber { get; set; }

        public Zenlavo.Model.Types.Date InvoiceDate { get; set; }

        public Zenlavo.Model.Types.Date DueDate { get; set; }

        public double DiscountRate { get; set; }

        public double Freight { get; set; }

        public bool FreightIsDiscountable { get; set; }

        public double ExtraCost1 { get; set; }

        public bool ExtraCost1IsDiscountable { get; set; }

        public double ExtraCost2 { get; set; }

        public bool ExtraCost2IsDiscountable { get; set; }

        public List<InventoryDataRow> InventoryDataRows { get; set; }

        public Payable Payable { get; set; }

        public ECInvoice EcommerceInvoice { get; set; }

        /// <summary>
        /// Flag to tell where this call is coming from. Ecommerce Mass Posting or one at a time post.
        /// </summary>
        public bool ApplyProductFreightFactor { get; set; }

        public bool DirectPost { get; set; }

        public List<Consolidate.ConsolidateInventory> ConsolidateInventory { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Virtual so a derived class can return a different validator; Validate always obtains its
        /// validator through this method.
        /// </summary>
        public virtual IDataValidator GetDataValidator()
        {
            return new InventoryCostingParametersValidator(this);
        }

        /// <summary>
        /// Payable starts null, and the validator rejects a Save until a caller sets it.
        /// ApplyProductFreightFactor is not assigned here, so it keeps the bool default of false.
        /// </summary>
        public InventoryCostingParameters()
        {
            Supplier = "";
            InvoiceNumber = "";
            InvoiceDate = null;
            DueDate = null;
            DiscountRate = 0;
            Freight = 0;
            FreightIsDiscountable = false;
            ExtraCost1 = 0;
            ExtraCost1IsDiscountable = false;
            ExtraCost2 = 0;
            ExtraCost2IsDiscountable = false;
            InventoryDataRows = new List<InventoryDataRow>();
            Payable = null; // set to null as its set later;
            EcommerceInvoice = null;
            DirectPost = false;
            ConsolidateInventory = new List<Consolidate.ConsolidateInventory>();
        }

        /// <summary>
        /// 830/832 send data stored inside the Invoice object.
        /// Defaulting values from Loaded
        /// </summary>
        /// <param name="invoice"></param>
        /// <param name="inventorys"></param>
        public InventoryCostingParameters(ECInvoice invoice, List<InventoryDataRow> inventorys) : this()
        {
            // The supplier name is resolved through the cross-reference from the invoice's account
            // number and sender ID, not read directly from the invoice.
            Supplier = EC_832SupplierXRef.GetXRefSupplierName(invoice.Account_Num, invoice.SenderID);
            InvoiceNumber = invoice.Invoice_Num;
            InvoiceDate = invoice.Invoice_Date;

            // GetBestTerms returns a tuple: its first item becomes the discount rate, its third
            // the due date, and its fourth the terms. The terms are written back onto the passed
            // invoice, so constructing these parameters changes that invoice object.
            var best = ECInvoice.GetBestTerms(invoice);
            invoice.Terms_to_Use = best.Item4;
            DueDate = best.Item3;
            DiscountRate = best.Item1;
            // Freight is the invoice's total freight with additions and is treated as
            // non-discountable; both extra costs are zeroed.
            Freight = invoice.TotalFreightWithAdditions;
            FreightIsDiscountable = false;
            ExtraCost1 = 0;
            ExtraCost1IsDiscountable = false;
            ExtraCost2 = 0;
            ExtraCost2IsDiscountable = false;
            // The passed list is stored as given. DirectPost and ConsolidateInventory keep the
            // values set by this().
            InventoryDataRows = inventorys;
            Payable = null; // set to null as its set later;
            EcommerceInvoice = invoice;
            // The e-commerce path turns the product freight factor on, while parameters built with
            // the default constructor leave it false.
            ApplyProductFreightFactor = true;
        }
        #endregion

        #region Methods
        #region Public Interface
        /// <summary>
        /// Only Save and Delete run any checks in the validator; any other operation returns an
        /// empty result list.
        /// </summary>
        public ValidationResultList Validate(ModelOperation operation)
        {
            return GetDataValidator().Validate(operation);
        }

        /// <summary>
        /// Validates as a Save whatever the caller intends, so a missing Payable is always
        /// reported. The results are wrapped in a response built with ModelOperation.Save.
        /// </summary>
        public static OperationResponseList Validation(InventoryCostingParameters icp)
        {
            return new OperationResponseList(ModelOperation.Save, false, "Validation")
            {
                Validation = icp.Validate(ModelOperation.Save)
            };
        }

        /// <summary>
        /// Details whose CostingMatches is null or empty are skipped. When several lines match the
        /// same inventory sequence number, the first row seen is kept and later ones are ignored.
        /// For example, lines matching seqnums 7 and 9, then 9 and 12, yield three rows: 7, 9 and
        /// 12.
        /// </summary>
        public static List<InventoryDataRow> FillInventoryFromMatchedECLines(List<ECInvoiceDetail> invoiceDetails)
        {
            List<InventoryDataRow> inventoryDataRows;
            Dictionary<int, InventoryDataRow> mergeRows;

            inventoryDataRows = new List<InventoryDataRow>();
            mergeRows = new Dictionary<int, InventoryDataRow>();

            // Merge Detail Records from received fabric on the Detail Table
            foreach (ECInvoiceDetail detail in invoiceDetails)
            {
                if (detail.CostingMatches != null && detail.CostingMatches.Count > 0)
                {
                    foreach (InventoryDataRow im in detail.CostingMatches)
                    {
                        if (!mergeRows.ContainsKey(im.Seqnum))
                        {
                            mergeRows.Add(im.Seqnum, im);
                        }
                    }
                }
            }

            // False data set of inventory records used to validate matches
            foreach(KeyValuePair<int, InventoryDataRow> row in mergeRows)
            {
                inventoryDataRows.Add(row.Value);
            }
            return inventoryDataRows;
        }

        /// <summary>
        /// Pushes NetCost, Freight and TotalValue from the updated rows onto every match with the
        /// same Seqnum. This includes matches dropped as duplicates during flattening, since each
        /// match is looked up by its number. Other fields are untouched, and matches with no
        /// updated row keep their old values.
        /// </summary>
        public static List<ECInvoiceDetail> FillMatchedECLinesFromUpdatedInventory(
            List<ECInvoiceDetail> invoiceDetails,
            List<InventoryDataRow> inventoryDatas
        )
        {
            // False data set of inventory records used to validate matches
            Dictionary<int, InventoryDataRow> inventoryById;

            // copy values to false inventory records
            inventoryById = new Dictionary<int, InventoryDataRow>();
            foreach (var inv in inventoryDatas)
            {
                // Dictionary.Add throws ArgumentException if inventoryDatas holds two rows with
                // the same Seqnum, so the list must be unique by sequence number, as
                // FillInventoryFromMatchedECLines produces.
                inventoryById.Add(inv.Seqnum, inv);
            }

            foreach (ECInvoiceDetail detail in invoiceDetails)
            {
                if (detail.CostingMatches != null && detail.CostingMatches.Count > 0)
                {
                    foreach (InventoryDataRow im in detail.CostingMatches)
                    {
                        if (inventoryById.TryGetValue(im.Seqnum, out InventoryDataRow imUpdated))
                        {
                            im.NetCost = imUpdated.NetCost;
                            im.Freight = imUpdated.Freight;
                            im.TotalValue = imUpdated.TotalValue;
                        }
                    }
                }
            }
            // The same list object is returned after being changed in place.
            return invoiceDetails;
        }
        #endregion
        #endregion Methods
    }

    /// <summary>
    /// Each check adds its own message and none stops the ones after it, so one call can report
    /// several problems at once.
    /// </summary>
    public class InventoryCostingParametersValidator : AbstractDataValidator
    {
        private InventoryCostingParameters _icp;

        public InventoryCostingParametersValidator(InventoryCostingParameters inventoryCostingParameters) : base(inventoryCostingParameters)
        {
            _icp = inventoryCostingParameters;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults;

            validationResults = new ValidationResultList(operation, _icp);

            // Any other operation skips every check and returns an empty list.
            if (operation == ModelOperation.Save || operation == ModelOperation.Delete)
            {
                if (string.IsNullOrWhiteSpace(_icp.Supplier))
                {
                    validationResults.AddResult("Supplier", "No Supplier Provided");
                }

                // Runs whether or not the blank-supplier check above fired.
                if (Supplier.Get(_icp.Supplier) == null)
                {
                    validationResults.AddResult("Supplier", "Supplier not in Supplier File");
                }

                if (string.IsNullOrWhiteSpace(_icp.InvoiceNumber))
                {
                    validationResults.AddResult("InvoiceNumber", "No Invoice Number Provided");
                }

                // Check to see if we already have an AP with this number
                if (isDuplicateAP(_icp.Supplier, _icp.InvoiceNumber))
                {
                    validationResults.AddResult("Supplier", String.Format("Invoice Number: {0} for Supplier; {1} already exists", _icp.InvoiceNumber, _icp.Supplier));
                }

                if (_icp.InvoiceDate == null)
                {
                    validationResults.AddResult("InvoiceDate", "Invoice Date can not be null");
                }

                if (_icp.DueDate == null)
                {
                    validationResults.AddResult("DueDate", "Due Date can not be null");
                }

                // "<Edit><GeneralLedger><GeneralLedgerPeriods><ActsRecTran>31<NumFutureDays>30
                if (_icp.InvoiceDate > new Zenlavo.Model.Types.Date(System.DateTime.Now).AddDays(30))
                {
                    validationResults.AddResult("InvoiceDate", "Invoice Date can not be greater than 30 days from today");
                }

                // Ledger dates are fetched on each validation. An invoice or due date on or before
                // the journal date is rejected, so the journal date itself is not allowed either.
                GeneralLedgerDates generalLedgerDates = GeneralLedgerDates.GetGLDates();
                if (_icp.InvoiceDate <= generalLedgerDates.JournalDate)
                {
                    validationResults.AddResult("InvoiceDate", String.Format("Invoice Date:{0} can not be prior to the G/L period close: {1}", _icp.InvoiceDate.ToSlashDelimitedMMDDYYYY(), generalLedgerDates.JournalDate.ToSlashDelimitedMMDDYYYY()));
                }

                if (_icp.DueDate <= generalLedgerDates.JournalDate)
                {
                    validationResults.AddResult("DueDate", String.Format("Due Date:{0} can not be prior to the G/L period close: {1}", _icp.DueDate.ToSlashDelimitedMMDDYYYY(), generalLedgerDates.JournalDate.ToSlashDelimitedMMDDYYYY()));
                }

                // A null list is reported. An empty list is accepted only when an e-commerce
                // invoice is attached, because that invoice's lines are checked separately below.
                if (_icp.InventoryDataRows == null)
                {
                    validationResults.AddResult("InventoryDataRows", "No Inventory can not be null");
                }
                else
                {
                    if (_icp.InventoryDataRows.Count == 0 && _icp.EcommerceInvoice == null)
                    {
                        validationResults.AddResult("InventoryDataRows", "No Inventory Records were provided");
                    }

                    // Every row must be uncosted and received. A row with an invoice number or
                    // invoice date already set, or with no received date, adds a message naming
                    // its style item and color.
                    foreach (var row in _icp.InventoryDataRows)
                    {
                        if (!string.IsNullOrWhiteSpace(row.InvoiceNumber))
                        {
                            validationResults.AddResult("InvoiceNumber", $"Inventory {row.StyleItem}/{row.ColorDescription} is already costed. See Invoice:{row.InvoiceNumber}");
                        }

                        if (row.InvoiceDate != null)
                        {
                            validationResults.AddResult("InvoiceDate", $"Inventory {row.StyleItem}/{row.ColorDescription} is already has an Invoice date. See Invoice:{row.InvoiceNumber}");
                        }

                        if (row.DateReceived == null)
                        {
                            validationResults.AddResult("DateReceived", $"Inventory {row.StyleItem}/{row.ColorDescription} has not been received. See Purchase Order: {row.PONumber}");
                        }
                    }
                }

                // Line matching is checked only for non-direct posts. Each line needs at least one
                // costing match, and a null list and an empty list give different messages.
                if (_icp.EcommerceInvoice != null && !_icp.DirectPost)
                {
                    foreach (var line in _icp.EcommerceInvoice.Details)
                    {
                        if (line.CostingMatches == null)
                        {
                            validationResults.AddResult("EcommerceInvoice", $"Ecommerce invoice line {line.POLine_Num} ({line.Item_Desc}) has null CostingMatches");
                        }
                        else if (line.CostingMatches.Count == 0)
                        {
                            validationResults.AddResult("EcommerceInvoice", $"Ecommerce invoice line {line.POLine_Num} ({line.Item_Desc}) is not matched to an inventory record");
                        }
                    }
                }

                // Payable is required for Save only, so a Delete passes without one.
                if (operation == ModelOperation.Save)
                {
                    if (_icp.Payable == null)
                    {
                        validationResults.AddResult("Payable", $"Payable can not be null");
                    }
                }
            }

            return validationResults;
        }

        #region Static Helper Methods
        /// <summary>
        /// A payable counts as a duplicate when ActsPay.Get finds any record for the same supplier
        /// and invoice number.
        /// </summary>
        private static bool isDuplicateAP(string supplier, string invoiceNumber)
        {
            bool isDuplicateAP;

            isDuplicateAP = false;
            if (ActsPay.Get(supplier, invoiceNumber) != null)
            {
                isDuplicateAP = true;
            }

            return isDuplicateAP;
        }
        #endregion

    }
}
