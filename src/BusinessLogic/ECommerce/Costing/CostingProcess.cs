/*
 * Matches pending e-commerce invoices against uncosted inventory on the invoice's purchase order
 * and passes the matched rows to inventory costing. PreparePending is the shared pipeline. It runs
 * a fixed chain of checks: supplier cross reference, line data, duplicate item SKUs, purchase
 * order, uncosted inventory, then auto-match. What it does after that depends on the
 * CostingCallingLocation. CheckValid stops after matching and is what FindValidAutoMatch and
 * IsAutoMatchValid use. DocumentService, used by Run, also rejects job-costed inventory, locks the
 * matched rows, computes totals and generates a payable. API_NoAP, used by BuildAutoMatchOjbect,
 * locks and computes totals but skips the job-costing check and the payable. Run releases the
 * locks after costing.
 */
using NLog;
using Zenlavo.BusinessLogic.Inventory;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.BusinessLogic.ECommerce.Costing
{
    public class CostingProcess
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CostingProcess).FullName);

        /// <summary>
        /// Costs every pending invoice whose inventory is all or partly received, using the
        /// DocumentService location so that locking and payable generation happen. A null Item1
        /// means PreparePending stopped before building parameters; any locks it took on that path
        /// were already released inside it.
        /// </summary>
        public static void Run()
        {
            CostingCallingLocation ccl = CostingCallingLocation.DocumentService;
            List<ECInvoice> pending = GetPending();

            if(pending  != null)
            {
                foreach(ECInvoice invoice in pending)
                {
                    // Invoices in any other inventory status are skipped without a message, so
                    // they stay pending and are tried again on the next run.
                    if(invoice.InventoryStatus == InventoryStatusEcommerceCosting.AllReceived || invoice.InventoryStatus == InventoryStatusEcommerceCosting.PartialReceived)
                    {
                        Tuple<InventoryCostingParameters, OperationResponseList> prepareResult = PreparePending(invoice, ccl);

                        if(prepareResult.Item1 != null)
                        {
                            // PreparePending returns a non-null parameter object for the
                            // DocumentService location even when errors were recorded, e.g. a
                            // failed payable, so the errors are checked too and such an invoice
                            // only has its locked rows released.
                            if(!prepareResult.Item2.IsError)
                            {
                                prepareResult.Item1.EcommerceInvoice.Header_Note = "Processed via E-Commerce Auto-Costing.";
                                InventoryCosting.ProcessCosting(prepareResult.Item1);
                            }
                            // Runs whether or not costing happened, because PreparePending leaves
                            // the matched rows locked whenever it returns a non-null parameter
                            // object.
                            InventoryLocking.UnLockInventory(prepareResult.Item1.InventoryDataRows);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns one entry for each row that CostingAutoMatchEligible.ListToVerify produces,
        /// marking as eligible those whose invoice passes the CheckValid pipeline. Each seqnum is
        /// loaded and validated separately, so the cost grows with one invoice load and one match
        /// attempt per seqnum.
        /// </summary>
        public static List<CostingAutoMatchEligible> FindValidAutoMatch(List<int> invoiceSeqnums)
        {
            List<CostingAutoMatchEligible> eligibleToVerify = CostingAutoMatchEligible.ListToVerify(invoiceSeqnums);
            List<int> eligibleSeqNums = new List<int>();

            CostingCallingLocation ccl = CostingCallingLocation.CheckValid;

            foreach (int invoiceSeqnum in invoiceSeqnums)
            {
                ECInvoice invoice = ECInvoice.Get(invoiceSeqnum);
                // A seqnum with no invoice, or an invoice that is no longer Pending, is left
                // ineligible rather than reported as an error.
                if (invoice != null && invoice.Status == ECInvoiceStatus.Pending)
                {
                    if (invoice.InventoryStatus == InventoryStatusEcommerceCosting.AllReceived ||
                        invoice.InventoryStatus == InventoryStatusEcommerceCosting.PartialReceived)
                    {
                        // CheckValid makes PreparePending stop after auto-match, so this test
                        // takes no locks and creates no payable.
                        if (!PreparePending(invoice, ccl).Item2.IsError)
                        {
                            eligibleSeqNums.Add(invoiceSeqnum);
                        }
                    }
                }
            }

            // Rows from ListToVerify whose seqnum never passed keep whatever eligibility state
            // they came with; only the passing ones are changed.
            foreach (CostingAutoMatchEligible verify in eligibleToVerify)
            {
                if(eligibleSeqNums.Contains(verify.InvoiceSeqNum))
                {
                    verify.SetAutoMatchEligible();
                }
            }

            return eligibleToVerify;
        }

        /// <summary>
        /// Single-invoice form of the test in FindValidAutoMatch. It is false for null, non-pending
        /// or not-received invoices and for any error recorded by the CheckValid pipeline.
        /// </summary>
        public static bool IsAutoMatchValid(ECInvoice invoice)
        {
            bool isValid = false;
            CostingCallingLocation ccl = CostingCallingLocation.CheckValid;

            if (invoice != null && invoice.Status == ECInvoiceStatus.Pending)
            {
                if (invoice.InventoryStatus == InventoryStatusEcommerceCosting.AllReceived ||
                    invoice.InventoryStatus == InventoryStatusEcommerceCosting.PartialReceived)
                {
                    if (!PreparePending(invoice, ccl).Item2.IsError)
                    {
                        isValid = true;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Builds costing parameters for an API caller. On success the matched inventory rows are
        /// locked and the totals computed, but no payable is generated, and nothing in this method
        /// releases those locks.
        /// </summary>
        public static Tuple<InventoryCostingParameters, OperationResponseList> BuildAutoMatchOjbect(int invoiceSeqnum)
        {
            Tuple<InventoryCostingParameters, OperationResponseList> inventoryCostingParameters = null;
            OperationResponseList orl = new OperationResponseList(ModelOperation.Unknown, true, nameof(BuildAutoMatchOjbect));

            CostingCallingLocation ccl = CostingCallingLocation.API_NoAP;

            ECInvoice invoice = ECInvoice.Get(invoiceSeqnum);
            if (invoice != null)
            {
                if (invoice.Status == ECInvoiceStatus.Pending)
                {
                    if (invoice.InventoryStatus == InventoryStatusEcommerceCosting.AllReceived ||
                        invoice.InventoryStatus == InventoryStatusEcommerceCosting.PartialReceived)
                    {
                        inventoryCostingParameters = PreparePending(invoice, ccl);
                        // The pipeline's own tuple is returned as is, even when it carries errors;
                        // in that case Item1 may be null.
                        return inventoryCostingParameters;
                    }
                }

                orl.AddResult(nameof(BuildAutoMatchOjbect), "Invoice is not Eligible for AutoMatch");
            }
            else
            {
                orl.AddResult(nameof(BuildAutoMatchOjbect), "Invoice is null");
            }

            // Reached only on the ineligible or null-invoice paths, which return a blank parameter
            // object paired with the recorded reason instead of null.
            if(inventoryCostingParameters == null)
            {
                inventoryCostingParameters = new Tuple<InventoryCostingParameters, OperationResponseList>(new InventoryCostingParameters(), orl);
            }

            return inventoryCostingParameters;
        }

        /// <summary>
        /// Loads every invoice whose status is Pending, whatever its inventory status; Run does
        /// that filtering itself.
        /// </summary>
        private static List<ECInvoice> GetPending()
        {
            //First get all the avaliable ec invoices that are pending
            ECInvoiceFind find = new ECInvoiceFind()
            {
                Status = ECInvoiceStatus.Pending
            };
            List<ECInvoice> invoices = ECInvoice.Query(find);

            return invoices;
        }

        private static string FormatPoNumber(string value)
        {

            string orig = value;

            if (value.StartsWith("ST"))
            {
                value = "#" + value;
            }

            return orig;
        }

        /// <summary>
        /// Used only as an existence check: PreparePending cares only whether the count is zero.
        /// </summary>
        private static List<PurchaseOrderComposite> GetPurchaseOrdersForInvoice(string poNumber)
        {
            PurchaseOrderFind poFind = new PurchaseOrderFind();
            poFind.PurchaseOrderNumber = poNumber;

            List<PurchaseOrderComposite> pocs = PurchaseOrderComposite.Find(poFind, false, false);

            return pocs;
        }

        /// <summary>
        /// The Costing find type limits the query to inventory on this purchase order that is
        /// available for costing.
        /// </summary>
        private static List<InventoryDataRow> GetUnCostedInventoryForPO(string poNumber)
        {
            InventoryFind ifind = new InventoryFind();
            ifind.PONumber = poNumber;
            ifind.InventoryFindType = InventoryFindType.Costing;
            return InventoryDataRow.Query(ifind);
        }

        /// <summary>
        /// Each check appends to OrList, and every later step is gated on OrList.IsError, so the
        /// first failing step stops the database work after it. The supplier mapping and line-data
        /// checks both always run, so both errors can be reported together. Returns the parameter
        /// object, which stays null if a step up to and including locking failed, together with all
        /// recorded results.
        /// </summary>
        public static Tuple<InventoryCostingParameters, OperationResponseList> PreparePending(ECInvoice invoice, CostingCallingLocation callingLocation)
        {
            OperationResponseList OrList = new OperationResponseList(ModelOperation.Unknown, false, "PreparePending");

            string poNum = FormatPoNumber(invoice.PurOrder_Num);

            List<ECInvoiceLineData> eInvoiceLineDatas = null;
            List<InventoryDataRow> IdrListToMatch = null;

            //Supplier Mapping
            if (String.IsNullOrWhiteSpace(EC_832SupplierXRef.GetXRefSupplierName(invoice.Account_Num, invoice.SenderID)))
            {
                // A missing mapping does not stop the line-data check below, but it does block the
                // purchase order lookup and everything after it.
                OrList.AddResult("PreparePending", $"No Supplier mapped in cross reference for Account Number : {invoice.Account_Num} and SenderID : {invoice.SenderID}");
            }

            //Invoice Details
            eInvoiceLineDatas = ECInvoiceLineData.GetLineData(invoice.SenderID, invoice.Details);
            if (eInvoiceLineDatas == null || eInvoiceLineDatas.Count == 0)
            {
                OrList.AddResult("PreparePending", $"No Invoice Line Data to Generate for Invoice Number:{invoice.Invoice_Num}");
            }
            else if (HasDuplicateItemSKULines(eInvoiceLineDatas))
            {
                // Only item lines are checked for repeats; see HasDuplicateItemSKULines.
                OrList.AddResult("PreparePending", $"There are multiple lines with the same Items SKU for matching. Invoice Number:{invoice.Invoice_Num}");
            }

            //PO and PODetail are found
            if (!OrList.IsError && GetPurchaseOrdersForInvoice(poNum).Count == 0)
            {
                // Both the purchase order lookup and the inventory query below use the number
                // returned by FormatPoNumber.
                OrList.AddResult("PreparePending", $"No Purchase Order Data found for Invoice Number:{invoice.Invoice_Num}");
            }

            //Uncosted inventory exsists
            if (!OrList.IsError)
            {
                // Assigned only on this branch, so it is still null whenever an earlier step
                // failed; later uses are all guarded by the same IsError test.
                IdrListToMatch = GetUnCostedInventoryForPO(poNum);
                if (IdrListToMatch.Count == 0)
                {
                    OrList.AddResult("PreparePending", $"No Uncosted Inventory found for Invoice Number:{invoice.Invoice_Num}");
                }
            }

            //Attempt Auto match
            Tuple<bool, Dictionary<int, InventoryDataRow>> autoMatchResults = null;
            if (!OrList.IsError)
            {
                // Item2 is keyed by invoice detail sequence number, as PairDetailWithMatch shows,
                // with the matched inventory row as the value.
                autoMatchResults = AutoMatch.Run(eInvoiceLineDatas, IdrListToMatch);
                if (!autoMatchResults.Item1)
                {
                    OrList.AddResult("PreparePending", $"Matching was not sucessful for Invoice Number:{invoice.Invoice_Num}");
                }
            }

            //begin  ----- BELOW THIS POINT IS NOT CALLED IF CHECKING IF ECINVOICE IS ELIGIBLE ----- begin
            InventoryCostingParameters icp = null;

            // CheckValid callers get a blank parameter object, so a non-null Item1 tells them
            // nothing; only Item2 matters to them.
            if (callingLocation != CostingCallingLocation.CheckValid)
            {
                if (!OrList.IsError && callingLocation == CostingCallingLocation.DocumentService)
                {
                    // Only the document service rejects inventory that already has a job-costing
                    // history entry; API_NoAP callers skip this check.
                    OrList.AddResults(CheckForJobCostedInventory(IdrListToMatch));
                }

                //Update the Costing and Matching
                if (!OrList.IsError)
                {
                    //Set all the ecInvoice details to have a paired inventory
                    foreach (var detail in invoice.Details)
                    {
                        // Every detail's CostingMatches is replaced with a list of zero or one
                        // row, so a detail that was not matched ends up with an empty list.
                        detail.CostingMatches = PairDetailWithMatch(detail.Seq_Num, autoMatchResults.Item2);
                    }

                    // Narrows the list to the rows that were actually matched, so only those are
                    // locked and costed; the unmatched uncosted rows on the purchase order are
                    // left alone.
                    IdrListToMatch = RemoveNonMatchedInventory(IdrListToMatch, autoMatchResults.Item2);


                    //Lock the inventory
                    bool allLock = true;
                    // Locking stops at the first failure. The whole narrowed list is then passed
                    // to UnLockInventory, and icp stays null, so Run has nothing left to release.
                    foreach (var inv in IdrListToMatch)
                    {
                        if (InventoryLocking.LockInventory(inv).Item2.IsError)
                        {
                            OrList.AddResult("PreparePending", $"Could not lock inventory for Invoice Number:{invoice.Invoice_Num}");
                            allLock = false;
                            break;
                        }
                    }
                    if (!allLock)
                    {
                        InventoryLocking.UnLockInventory(IdrListToMatch);
                    }
                }

                //Calc Updated Costing
                Tuple<Payable, OperationResponseList> apResult = null;
                if (!OrList.IsError)
                {
                    //The costing calculations uses a lot of data so we are going to pass it around in a Single object
                    icp = new InventoryCostingParameters(invoice, IdrListToMatch);

                    // CostingCalculateTotals works out the freight and the adjusted row values;
                    // both replace what the parameter object started with.
                    CostingCalculateTotals cct = new CostingCalculateTotals(icp, callingLocation);

                    icp.Freight = cct.TotalFreightValue;
                    icp.InventoryDataRows = cct.InventoryDatas;

                    // API_NoAP leaves icp.Payable unset. Every other location that gets this far
                    // is DocumentService, which needs a payable.
                    if (callingLocation != CostingCallingLocation.API_NoAP)
                    {
                        apResult = CostingGeneratePayable.GenerateAP(icp);

                        if (apResult.Item1 != null)
                        {
                            icp.Payable = apResult.Item1;
                        }
                        else
                        {
                            // A failed payable records its errors while icp stays non-null and the
                            // rows stay locked; the comment in Run explains how that case is
                            // handled.
                            OrList.AddResults(apResult.Item2);
                        }
                    }
                }
            }
            else
            {
                icp = new InventoryCostingParameters();
            }
            //end  ----- BELOW THIS POINT IS NOT CALLED IF CHECKING IF ECINVOICE IS ELIGIBLE ----- end

            return new Tuple<InventoryCostingParameters, OperationResponseList>(icp, OrList);
        }


        /// <summary>
        /// Keeps each inventory row whose roll or item number and item sequence number equal those
        /// of some matched row. Example: matches holding (R1,0) and (I5,2) against inventory rows
        /// (R1,0), (R2,0) and (I5,2) keep the first and the third. The output follows the order of
        /// matches.Values, and a row appears once for each matched value with the same keys.
        /// </summary>
        private static List<InventoryDataRow> RemoveNonMatchedInventory(List<InventoryDataRow> inventory, Dictionary<int, InventoryDataRow> matches)
        {
            List<InventoryDataRow> IdrListToMatch = new List<InventoryDataRow>();

            foreach (var invMatched in matches.Values)
            {
                foreach (var inv in inventory)
                {
                    if (inv.RollItemNumber == invMatched.RollItemNumber && inv.ItemSequenceNumber == invMatched.ItemSequenceNumber)
                    {
                        IdrListToMatch.Add(inv);
                    }
                }
            }

            return IdrListToMatch;
        }

        // Updates the inventory costs based on the matches from the ECInvoice
        private static List<InventoryDataRow> UpdateInventoryFromMatches(List<InventoryDataRow> inventory, List<ECInvoice_Match> matches)
        {
            // Changes the rows in place and returns the same list object. For example, Inital_Qty
            // 12.5 with UnitPrice 3.333 gives GrossCost 3.333 and TotalValue 41.6625, which rounds
            // to 41.66.
            foreach (var match in matches)
            {
                foreach (var inventoryRow in inventory)
                {
                    if (inventoryRow.RollItemNumber == match.Item_Num && inventoryRow.ItemSequenceNumber == match.Item_SeqNum)
                    {
                        inventoryRow.GrossCost = match.UnitPrice;
                        inventoryRow.TotalValue = MathHelper.Round((inventoryRow.Inital_Qty * inventoryRow.GrossCost), 2);
                    }
                }
            }

            return inventory;
        }

        /// <summary>
        /// Gives a list of exactly one row when the detail's sequence number has a match, and an
        /// empty list otherwise.
        /// </summary>
        private static List<InventoryDataRow> PairDetailWithMatch(int detailSeqNum, Dictionary<int, InventoryDataRow> matches)
        {
            List<InventoryDataRow> idrs = new List<InventoryDataRow>();

            InventoryDataRow idr;
            if (matches.TryGetValue(detailSeqNum, out idr))
            {
                idrs.Add(idr);
            }

            return idrs;
        }

        /// <summary>
        /// Looks up each row's history one at a time with a new command per row. It stops at the
        /// first row that is neither a roll nor an item, or at the first row that has a "J" history
        /// entry, and reports one error in either case. An empty input returns a list with no
        /// results.
        /// </summary>
        private static OperationResponseList CheckForJobCostedInventory(List<InventoryDataRow> inventorys)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Unknown, false, nameof(CheckForJobCostedInventory));
            foreach (InventoryDataRow inv in inventorys)
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Rolls are looked up by roll number alone, while items below also need the
                    // item sequence number, because one item number can cover several sequence
                    // rows.
                    if (Zenlavo.Model.Common.ProdCode.InvType(inv.ProductCode) == InventoryType.Roll)
                    {
                        cmd.CommandText = "Select [seqNum] From RollHst with (noLock) where [Status] = @JC and [Roll_Num] = @RollNum";
                        SqlHelper.AddWithValue(cmd, "@JC", "J");
                        SqlHelper.AddWithValue(cmd, "@RollNum", inv.RollItemNumber);
                    }
                    else if (Zenlavo.Model.Common.ProdCode.InvType(inv.ProductCode) == InventoryType.Item)
                    {
                        cmd.CommandText = "Select [seqNum] From ItemHst with (noLock) where [Trans_Type] = @JC and [Item_Num] = @ItemNum and [SeqNum] = @SN";
                        SqlHelper.AddWithValue(cmd, "@JC", "J");
                        SqlHelper.AddWithValue(cmd, "@ItemNum", inv.RollItemNumber);
                        SqlHelper.AddWithValue(cmd, "@SN", inv.ItemSequenceNumber);
                    }
                    else
                    {
                        orl.AddResult(nameof(CheckForJobCostedInventory), "Inventory is not an Item or Roll");
                        break;
                    }

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            orl.AddResult(nameof(CheckForJobCostedInventory), "Some Inventory has already been Job Costed");
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

            }
            return orl;
        }

        /// <summary>
        /// Returns true as soon as an item-type line repeats a SKU already seen, for example on the
        /// third line of SKUs A, B, A. Roll lines are never counted, so several roll lines may
        /// share a SKU.
        /// </summary>
        private static bool HasDuplicateItemSKULines(List<ECInvoiceLineData> elds)
        {
            bool duplicateLine = false;
            Dictionary<string, int> dict = new Dictionary<string, int>();
            foreach (ECInvoiceLineData eld in elds)
            {
                if (eld.InvType == InventoryType.Item)
                {
                    int tmp;
                    if (dict.TryGetValue(eld.Sku, out tmp))
                    {
                        duplicateLine = true;
                        break;
                    }
                    else
                    {
                        dict.Add(eld.Sku, 1);
                    }
                }
            }
            return duplicateLine;
        }
    }
}
