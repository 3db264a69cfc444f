/*
 * Works out, for each invoice detail line, the total value of the inventory rows matched to it for
 * costing, and stores that total on the line rounded to two places. GetLineDetails flattens every
 * line's costing matches into one row per line–inventory pair. SumQuantityMultiMatchedItems finds
 * item-type inventory rows that appear in more than one pair and sums their invoice quantities.
 * GetMatchValueTotals uses those sums to split a shared row's value among its lines before adding
 * per line, and CostingMatchTotal runs the three in that order and writes the results back onto
 * the invoice it was given.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.ECommerce.Costing
{
    /// <summary>
    /// One line–inventory pairing: the invoice line's sequence number and quantity, alongside the
    /// matched inventory row's sequence number, product code and total value.
    /// </summary>
    public class InvoiceLineTotalDetails
    {
        public InvoiceLineTotalDetails()
        {
            InvoiceLine = 0;
            InventorySeqnum = 0;
            InventoryProductCode = "";
            InventoryTotalValue = 0.00d;
            InvoiceQuantity = 0.00;
        }

        public InvoiceLineTotalDetails(int line, int invSeq, string pr, double totalValue, double qty)
            : this()
        {
            InvoiceLine = line;
            InventorySeqnum = invSeq;
            InventoryProductCode = pr;
            InventoryTotalValue = totalValue;
            InvoiceQuantity = qty;
        }

        public int InvoiceLine { get; set; }

        public int InventorySeqnum { get; set; }

        public string InventoryProductCode { get; set; }

        public double InventoryTotalValue { get; set; }

        public double InvoiceQuantity { get; set; }
    }

    /// <summary>
    /// Running tally for one inventory row: how many pairings reference it and the summed invoice
    /// quantity of those pairings. The count starts at 1 in the three-value constructor, which is
    /// used for a row's first pairing.
    /// </summary>
    public class CostingInvoiceLineTotal
    {
        #region Members

        private int _inventoryCount;
        private int _inventorySeqnum;
        private double _sumTotalValue;
        private double _invoiceSumQuantity;

        #endregion Members

        public CostingInvoiceLineTotal()
        {
            _inventoryCount = 0;
            _inventorySeqnum = 0;
            _sumTotalValue = 0.00d;
            _invoiceSumQuantity = 0.00d;
        }

        public CostingInvoiceLineTotal(int invSeqnum, double invTotalValue, double qty)
            : this()
        {
            _inventorySeqnum = invSeqnum;
            _sumTotalValue = invTotalValue;
            _invoiceSumQuantity = qty;
            _inventoryCount = 1;
        }

        #region Properties

        public int InventoryCount
        {
            get
            {
                return _inventoryCount;
            }
        }

        public int InventorySeqnum
        {
            get
            {
                return _inventorySeqnum;
            }
        }

        public double InvoiceSumQuantity
        {
            get
            {
                return _invoiceSumQuantity;
            }

        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds one more pairing's quantity and raises the count. The row's total value is not
        /// added again, so a row matched by three lines still contributes its value only once.
        /// </summary>
        public void AddValue(double qty)
        {
            _invoiceSumQuantity += qty;
            _inventoryCount += 1;
        }

        #endregion Methods
    }

    public class CostingInvoiceLineTotalCalc
    {
        public static ECInvoice CostingMatchTotal(ECInvoice invoice)
        {
            List<InvoiceLineTotalDetails> lineDetails = GetLineDetails(invoice);

            Dictionary<int, CostingInvoiceLineTotal> MultiMatchItems = SumQuantityMultiMatchedItems(lineDetails);
            Dictionary<int, double> matchTotals = GetMatchValueTotals(lineDetails, MultiMatchItems);

            // Lines with no entry in matchTotals keep whatever CostingMatchTotal they already had.
            // The invoice passed in is changed in place and returned.
            foreach (ECInvoiceDetail detail in invoice.Details)
            {
                double matchTotal;
                if (matchTotals.TryGetValue(detail.Seq_Num, out matchTotal))
                {
                    detail.CostingMatchTotal = MathHelper.Round(matchTotal, 2);
                }
            }

            return invoice;
        }

        private static Dictionary<int, CostingInvoiceLineTotal> SumQuantityMultiMatchedItems(List<InvoiceLineTotalDetails> lineDetails)
        {
            Dictionary<int, CostingInvoiceLineTotal> MultipleMatchItemInvoiceLines = new Dictionary<int, CostingInvoiceLineTotal>();

            foreach (InvoiceLineTotalDetails det in lineDetails)
            {
                // Only item-type rows are tallied; roll rows are never prorated and always add
                // their full value in GetMatchValueTotals.
                if (ProdCode.InvType(det.InventoryProductCode) == InventoryType.Item)
                {
                    CostingInvoiceLineTotal existVal;
                    if (MultipleMatchItemInvoiceLines.TryGetValue(det.InventorySeqnum, out existVal))
                    {
                        existVal.AddValue(det.InvoiceQuantity);
                        MultipleMatchItemInvoiceLines[det.InventorySeqnum] = existVal;
                    }
                    else
                    {
                        CostingInvoiceLineTotal newVal = new CostingInvoiceLineTotal(det.InventorySeqnum, det.InventoryTotalValue, det.InvoiceQuantity);
                        MultipleMatchItemInvoiceLines.Add(det.InventorySeqnum, newVal);
                    }
                }
            }

            // Rows referenced by a single pairing are dropped, leaving only shared rows. The count
            // is per pairing, so one line listing the same row twice also counts as shared, and
            // its quantity is added twice.
            List<int> removeSN = new List<int>();
            foreach (KeyValuePair<int, CostingInvoiceLineTotal> item in MultipleMatchItemInvoiceLines)
            {
                if (item.Value.InventoryCount == 1)
                {
                    removeSN.Add(item.Key);
                }
            }

            foreach (int i in removeSN)
            {
                if (MultipleMatchItemInvoiceLines.ContainsKey(i))
                {
                    MultipleMatchItemInvoiceLines.Remove(i);
                }
            }

            return MultipleMatchItemInvoiceLines;
        }

        private static List<InvoiceLineTotalDetails> GetLineDetails(ECInvoice invoice)
        {
            List<InvoiceLineTotalDetails> details = new List<InvoiceLineTotalDetails>();
            foreach (ECInvoiceDetail detail in invoice.Details)
            {
                // A line with a null CostingMatches list adds no rows and so gets no total.
                if (detail.CostingMatches != null)
                {
                    foreach (var matchedGood in detail.CostingMatches)
                    {
                        // Each pairing carries the line's own Qty, which later becomes the weight
                        // used for prorating.
                        details.Add(new InvoiceLineTotalDetails(detail.Seq_Num, matchedGood.Seqnum, matchedGood.ProductCode, matchedGood.TotalValue, detail.Qty));
                    }
                }
            }
            return details;
        }

        private static Dictionary<int, double> GetMatchValueTotals(List<InvoiceLineTotalDetails> lineDetails, Dictionary<int, CostingInvoiceLineTotal> MultiMatchItems)
        {
            Dictionary<int, double> lineSums = new Dictionary<int, double>();
            foreach (InvoiceLineTotalDetails det in lineDetails)
            {
                // Every match of an item row shared with other lines is prorated; other matches add
                // their full value. Value is spread by share of quantity. For example, a row worth
                // 300 matched by lines with quantities 10 and 20 gives 300 / 30 × 10 = 100 and
                // 300 / 30 × 20 = 200. A summed quantity of 0 makes the double division give
                // infinity or NaN.
                double value = det.InventoryTotalValue;
                CostingInvoiceLineTotal shared;
                if (MultiMatchItems.TryGetValue(det.InventorySeqnum, out shared))
                {
                    value = det.InventoryTotalValue / shared.InvoiceSumQuantity * det.InvoiceQuantity;
                }
                double sum;
                lineSums.TryGetValue(det.InvoiceLine, out sum);
                lineSums[det.InvoiceLine] = sum + value;
            }
            return lineSums;
        }
    }
}
