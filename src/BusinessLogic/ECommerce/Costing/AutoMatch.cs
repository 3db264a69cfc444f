/*
 * Pairs stock rows with supplier invoice lines for automatic costing and reports whether the
 * pairing covers the whole invoice. Run hands each inventory row to a roll or item matcher chosen
 * by its product code. Each matcher returns the first invoice line whose roll number or SKU is
 * equal and whose price passes the variance check, as a flag plus that line's sequence number. Run
 * collects these pairs in a map keyed by invoice line sequence number, and AreAllLinesMatched then
 * checks that every line has an entry.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using System;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.ECommerce.Costing
{
    public class AutoMatch
    {
        public static Tuple<bool, Dictionary<int, InventoryDataRow>> Run(List<ECInvoiceLineData> invoiceLines, List<InventoryDataRow> inventorys)
        {
            bool allMatched = false;
            Tuple<bool, int> match = null;
            Dictionary<int, InventoryDataRow> invoiceLineMatches = new Dictionary<int, InventoryDataRow>();
            // Set when a second inventory row lands on an invoice line that already has one. The
            // loop stops there, the result is not all matched, and the map holds only the pairs
            // found so far.
            bool isInventoryUsedTwice = false;
            foreach (var inv in inventorys)
            {
                match = null;
                // A row whose product code is neither roll nor item leaves match null and is
                // skipped, so it adds no pair.
                if (ProdCode.InvType(inv.ProductCode) == InventoryType.Roll)
                {
                    match = MatchRollGoods(inv, invoiceLines);
                }
                else if (ProdCode.InvType(inv.ProductCode) == InventoryType.Item)
                {
                    match = MatchItemGoods(inv, invoiceLines);
                }
                if (match != null && match.Item1)
                {
                    if (!invoiceLineMatches.ContainsKey(match.Item2))
                    {
                        invoiceLineMatches.Add(match.Item2, inv);
                    }
                    else
                    {
                        isInventoryUsedTwice = true;
                        break;
                    }
                }
            }

            if (!isInventoryUsedTwice && AreAllLinesMatched(invoiceLines, invoiceLineMatches))
                allMatched = true;

            return new Tuple<bool, Dictionary<int, InventoryDataRow>>(allMatched, invoiceLineMatches);
        }

        private static Tuple<bool, int> MatchRollGoods(InventoryDataRow inventory, List<ECInvoiceLineData> invoiceLines)
        {
            bool matched = false;
            int matchedSeqNum = 0;
            foreach (var line in invoiceLines)
            {
                if (inventory.RollItemNumber == line.SupplierRollNumber && EC_810Variance.isRollAutoCostOk(line.SenderID, line.Length, line.UnitPrice, inventory.Inital_Amt, inventory.GrossCost, inventory.RollItemNumber))
                {
                    matched = true;
                    // The line's SequenceNumber is returned, not its list index; 0 with matched
                    // false means no line qualified.
                    matchedSeqNum = line.SequenceNumber;
                    break;
                }
            }
            return new Tuple<bool, int>(matched, matchedSeqNum);
        }

        private static Tuple<bool, int> MatchItemGoods(InventoryDataRow inventory, List<ECInvoiceLineData> invoiceLines)
        {
            bool matched = false;
            int matchedSeqNum = 0;
            foreach (var line in invoiceLines)
            {
                if (inventory.Sku == line.Sku && EC_810Variance.isItemAutoCostOk(line.SenderID, line.Quantity, line.UnitPrice, inventory.Inital_Amt, inventory.GrossCost))
                {
                    matched = true;
                    matchedSeqNum = line.SequenceNumber;
                    break;
                }
            }
            return new Tuple<bool, int>(matched, matchedSeqNum);
        }

        private static bool AreAllLinesMatched(List<ECInvoiceLineData> details, Dictionary<int, InventoryDataRow> matches)
        {
            bool allMatched = true;
            foreach (var det in details)
            {
                bool containsMatch = false;
                if (matches.ContainsKey(det.SequenceNumber))
                    containsMatch = true;
                if (!containsMatch)
                {
                    allMatched = false;
                    break;
                }
            }
            return allMatched;
        }
    }
}
