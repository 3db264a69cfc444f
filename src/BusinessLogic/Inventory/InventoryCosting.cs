/*
 * Costs received inventory against a supplier payable in a single database transaction and keeps
 * every record that refers to that stock in step with the new costs. ProcessCosting can rebuild
 * the inventory rows from matched e-commerce invoice lines, then hands the parameters to
 * PostPayable. PostPayable validates them, saves the payable and then runs these steps in order:
 * comment posting, inventory and history updates, transfer updates, order-line repricing, history
 * cost updates, e-commerce invoice saving and consolidation. Each step after the payable save runs
 * only while no earlier result is an error, and the combined result decides commit or rollback.
 * DirectPostPostPayable is a shorter path that writes only the payable, its note and the
 * e-commerce invoice. CheckLocks confirms before costing that the session owns the record locks
 * carried on the rows, and UnLockCosting releases those locks afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NLog;

using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Settings;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Inventory
{
    /// <summary>
    /// Every member is static and works only on the parameters passed in, the shared DbLogon
    /// connection and settings objects, so separate costing runs share no state in this class apart
    /// from the logger.
    /// </summary>
    public class InventoryCosting
    {
        /// <summary>
        /// Logger named after the type's full name, so its output can be filtered per class in the
        /// NLog configuration.
        /// </summary>
        static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(InventoryCosting).FullName);

        /// <summary>
        /// Processes the costing.
        /// </summary>
        /// <param name="icp">The icp.</param>
        public static Tuple<List<string>, OperationResponseList> ProcessCosting(InventoryCostingParameters icp)
        {
            // Starts as a non-error Save response, but the result of PostPayable below replaces it
            // entirely, so nothing added to this instance is returned.
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "InventoryCosting");
            InventoryCostingParameters inventoryCostingParameters = icp;
            List<string> idc = null;

            // Lets start costing.
            if (inventoryCostingParameters.EcommerceInvoice != null)
            {
                // For e-commerce invoices the inventory rows are rebuilt from the invoice's
                // matched detail lines and overwrite any rows the caller set, so every later step
                // works only on the rows matched to that invoice.
                inventoryCostingParameters.InventoryDataRows = InventoryCostingParameters.FillInventoryFromMatchedECLines(inventoryCostingParameters.EcommerceInvoice.Details);
            }

            // All posting work happens in PostPayable. Item1 is the list of order invoice numbers
            // collected by UpdateOrderLines, and it is null when posting stopped before the
            // order-line step.
            Tuple<List<string>, OperationResponseList> returnValue = PostPayable(inventoryCostingParameters);
            idc = returnValue.Item1;
            response = returnValue.Item2;
            return new Tuple<List<string>, OperationResponseList>(idc, response);
        }

        /// <summary>
        /// Posts the payable.
        /// </summary>
        /// <param name="icp">The inventory costing parameters.</param>
        private static Tuple<List<string>, OperationResponseList> PostPayable(InventoryCostingParameters icp)
        {
            // Collects the results of every step. IsError on this object gates each later step and
            // decides between commit and rollback at the end.
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "PostPayable");
            List<string> idc = null;

            // Validate the costing header and lines if the store location costing is enabled the store lines will need to match the payable date
            response.Validation = icp.Validate(ModelOperation.Save);

            // Validation failures return before any database work, so no transaction is opened and
            // the returned invoice list is null.
            if (response.IsError)
            {
                response.AddResult("PostPayable", "There are errors with the costing data");
                return new Tuple<List<string>, OperationResponseList>(idc, response);
            }

            try
            {
                Payable payable = icp.Payable;

                // A parameter set can pass validation and still lack a payable. This check returns
                // before the transaction begins.
                if (payable == null)
                {
                    response.AddResult("PostPayable", "Payable was null");
                    return new Tuple<List<string>, OperationResponseList>(idc, response);
                }

                // Start the transaction
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Everything from the payable save through consolidation falls between this
                    // call and the commit or rollback below. Which of the two runs depends only on
                    // whether any merged result is an error.
                    DbLogon.BeginTransation(cmd);

                    // The payable is saved first because PostAPComments needs its SeqNum to attach
                    // the note to it.
                    response.AddResults(payable.Save(false));

                    // Insert comments recorded during AP entry
                    if (!response.IsError)
                    {
                        response.AddResults(PostAPComments(payable.SeqNum, icp));
                    }

                    // Update the inventory records
                    if (!response.IsError)
                    {
                        // Writes the invoice data and rounded costs to each inventory record and
                        // adds a costed history row. UpdateOrderLines later loads these same
                        // inventory records and copies their costs onto order lines, so this step
                        // must come before it.
                        response.AddResults(UpdateInventoryRecords(icp));
                    }

                    if (!response.IsError)
                    {
                        // Copies the invoice number and date onto any inventory records that
                        // adjustment details list as transfer targets of the costed records.
                        response.AddResults(PostCostingFromTransfer(icp.InventoryDataRows));
                    }

                    // Update the order lines
                    if (!response.IsError)
                    {
                        // Returns both the step's results and the invoice numbers of job-costed
                        // lines whose costs differed. The list replaces idc only when one is
                        // present.
                        Tuple<List<string>, OperationResponseList> returnValue = UpdateOrderLines(icp.InventoryDataRows);
                        response.AddResults(returnValue.Item2);

                        if (returnValue != null && returnValue.Item1 != null)
                        {
                            idc = returnValue.Item1;
                        }
                    }

                    if (!response.IsError)
                    {
                        // Writes each row's gross cost onto its roll or item history rows after
                        // the order lines have been repriced.
                        response.AddResults(UpdateCostOfHistoryRecords(icp.InventoryDataRows));
                    }

                    if (icp.EcommerceInvoice != null && !response.IsError)
                    {
                        // Saving inside the same transaction means the invoice's rebuilt match
                        // data is only committed when the whole costing succeeds.
                        response.AddResults(UpdateEcommerceInvoice(icp.EcommerceInvoice, icp.DirectPost));
                    }

                    if (!response.IsError && icp.ConsolidateInventory != null && icp.ConsolidateInventory.Count > 0)
                    {
                        // Consolidation runs last, after all costs are written, and only when at
                        // least one consolidation entry was supplied.
                        response.AddResults(Zenlavo.BusinessLogic.Inventory.Consolidate.ConsolidateInventory.PreformConsolidation(icp.ConsolidateInventory));
                    }

                    if (!response.IsError)
                    {
                        // Commit happens only when no step, including the payable save, reported
                        // an error. Any error result rolls back everything written since
                        // BeginTransation.
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a result rather than rethrown, so callers must
                // inspect the response. idc keeps whatever value it held when the exception
                // occurred.
                response.AddResult("PostPayable", "Error: " + ex.ToString());
            }

            return new Tuple<List<string>, OperationResponseList>(idc, response);
        }

        /// <summary>
        /// Updates the inventory records.
        /// </summary>
        /// <param name="icp">The inventory costing parameters.</param>
        private static OperationResponseList UpdateInventoryRecords(InventoryCostingParameters icp)
        {
            // Response merged into PostPayable's. An error here stops every later PostPayable
            // step.
            OperationResponseList
                response = new OperationResponseList(ModelOperation.Save, false, "UpdateInventoryRecords");
            // Per-user inventory settings. They decide whether each row's private supplier
            // overwrites the one stored on the inventory record.
            InventorySettings inventorySettings = new InventorySettings(DbLogon.Username);
            // System-wide flag, read once. When set, a journal batch is posted for all rows after
            // the history updates succeed.
            bool IsERRM = DbLogon.SystemConfiguration.CommonSettings.ERRM;
            try
            {
                // Loop through the inventory records and update the details
                if (icp.InventoryDataRows != null)
                {
                    // Each row is handled as item or roll inventory according to its product code.
                    // A code of neither type gets no record here but still passes through the
                    // batch steps after the loop.
                    foreach (InventoryDataRow dataRow in icp.InventoryDataRows)
                    {
                        if (ProdCode.InvType(dataRow.ProductCode) == InventoryType.Item)
                        {
                            ItemInventory itemInventory = ItemInventory.Get(dataRow.Seqnum); // Gets a object that has the data populated that we need to save and does not perform a lock

                            itemInventory.Inv_Date = icp.Payable.InvoiceDate; // Set the inventory date in the inventory record to that of the inivoce date
                            itemInventory.Inv_Num = icp.Payable.InvoiceNumber; // Set the invoice number in the inventory record to that of the inivoce number
                            itemInventory.Supplier = icp.Payable.Supplier; // Set the supplier in the inventory record to that of the inivoce supplier
                            if (inventorySettings.UpdatePrivateSupplierDuringCosting)
                            {
                                itemInventory.PrivLabelCo = dataRow.PrivateSupplier;
                            }

                            // Gross cost, net cost and freight are rounded with the shared cost
                            // rounding before saving. Load and unit price are stored exactly as
                            // the row gives them.
                            itemInventory.Grs_Cost = MathHelper.RoundCost(dataRow.GrossCost); // Set the gross cost
                            itemInventory.Net_Cost = MathHelper.RoundCost(dataRow.NetCost); // Set the Net Cost
                            itemInventory.Freight = MathHelper.RoundCost(dataRow.Freight);  // Set the Freight
                            itemInventory.Load = dataRow.Load; // Set the load
                            itemInventory.Unit_Price = dataRow.UnitPrice; // We are going to go the unit price as well so we can do better load calculations in the future

                            // Get the quantity received from the datarow
                            itemInventory.Qty_Rcvd = dataRow.Inital_Qty;

                            // Recalc the qty_avail 
                            itemInventory.Qty_Avail = MathHelper.RoundQuantity(RoundType.Quanity, itemInventory.Pr_Code, itemInventory.Qty_Rcvd - itemInventory.Qty_Used - itemInventory.Qty_Resv);

                            // Available quantity was just recomputed as received minus used minus
                            // reserved. For example, 100 received, 30 used and 20 reserved leave
                            // 50 before the product code's quantity rounding. The save result
                            // joins the response but does not stop the history row from being
                            // written.
                            response.AddResults(itemInventory.Save(false));
                            // Add the Item History record
                            ItemHst itemHistory = new ItemHst();
                            // The history row takes its item identity, supplier, quantity and PO
                            // number from the inventory record just saved, and its invoice number
                            // and date from the payable. It is flagged as costed.
                            itemHistory.Item_Num = itemInventory.Item_Num;
                            itemHistory.SeqNum = itemInventory.SeqNum;
                            itemHistory.Inv_Number = icp.Payable.InvoiceNumber;
                            itemHistory.Supplier = itemInventory.Supplier;
                            itemHistory.Trans_Date = icp.Payable.InvoiceDate;
                            itemHistory.Qty = itemInventory.Qty_Rcvd;
                            itemHistory.Grs_Cost = MathHelper.RoundCost(itemInventory.Grs_Cost);
                            itemHistory.PoNumber = itemInventory.PONumber;
                            itemHistory.Qty_Avail = MathHelper.RoundQuantity(RoundType.Quanity, itemInventory.Pr_Code, itemInventory.Qty_Avail);
                            // Current value is the rounded available quantity times the rounded
                            // gross cost. For example, 50 available at 2.5 gives 125.
                            itemHistory.CurrentValue = itemHistory.Qty_Avail * itemHistory.Grs_Cost;
                            itemHistory.Remarks = "COSTED";
                            itemHistory.Trans_TypeFlag = ItemHistoryStatusFlag.Costed;
                            response.AddResults(itemHistory.Save(false));
                        }

                        // Checked separately from the item branch above, using the same
                        // product-code lookup.
                        if (ProdCode.InvType(dataRow.ProductCode) == InventoryType.Roll)
                        {
                            // Roll records are loaded by the row's Seqnum. Unlike items, their
                            // received and available quantities are not recalculated here.
                            RollInventory rollInventory = RollInventory.Get(dataRow.Seqnum);
                            rollInventory.Inv_Date = icp.Payable.InvoiceDate;
                            rollInventory.Inv_Num = icp.Payable.InvoiceNumber;
                            rollInventory.Supplier = icp.Payable.Supplier;

                            if (inventorySettings.UpdatePrivateSupplierDuringCosting)
                            {
                                rollInventory.PrivLabelCo = dataRow.PrivateSupplier;
                            }

                            rollInventory.Grs_Cost = MathHelper.RoundCost(dataRow.GrossCost);
                            rollInventory.Net_Cost = MathHelper.RoundCost(dataRow.NetCost);
                            rollInventory.Freight = MathHelper.RoundCost(dataRow.Freight);
                            rollInventory.Load = dataRow.Load;
                            rollInventory.Unit_Price = dataRow.UnitPrice; // We are going to go the unit price as well so we can do better load calculations in the future
                            response.AddResults(rollInventory.Save(false));

                            // Create a roll history
                            RollHst rollHistory = new RollHst();
                            // The roll history row records the costing with zero length used, line
                            // number 0 and a blank job name. Its customer name column holds the
                            // supplier.
                            rollHistory.StatusFlag = RollHistoryStatusFlag.Costed;
                            rollHistory.Date_Rcvd = icp.Payable.InvoiceDate;
                            rollHistory.Inv_Num = icp.Payable.InvoiceNumber;
                            rollHistory.Line_Num = 0;
                            rollHistory.Roll_Num = rollInventory.Roll_Num;
                            rollHistory.Job_Name = "";
                            rollHistory.Cust_Name = rollInventory.Supplier;
                            rollHistory.Beg_Length = rollInventory.Beg_Length;
                            rollHistory.Amt_Used = 0.0;
                            rollHistory.Remarks = "COSTED Receiving/Costing";
                            // The transaction date is the current date, while the received date is
                            // the payable's invoice date.
                            rollHistory.Trans_Date = Date.Now;
                            rollHistory.Grs_Cost = MathHelper.RoundCost(rollInventory.Grs_Cost);
                            response.AddResults(rollHistory.Save(false));
                        }
                    }

                    // These follow-up steps run once for the whole row list after the loop, and
                    // only if no save above reported an error.
                    if (!response.IsError)
                    {
                        response.AddResults(UpdateCostOfHistoryRecords(icp.InventoryDataRows));
                    }

                    if (!response.IsError)
                    {
                        // Stamps the payable's uppercased invoice number onto the matching roll
                        // and item history rows.
                        response.AddResults(UpdateAPInvNumOnHistory(icp));
                    }

                    if (!response.IsError)
                    {
                        // Journal entries are posted only when the system-wide flag read at the
                        // start is on.
                        if (IsERRM)
                        {
                            response.AddResults(CostingJournalEntryERRM(icp));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from loading a single record, ends the loop for the
                // remaining rows and is recorded in the response.
                response.AddResult("UpdateInventoryRecords", ex);
            }

            return response;
        }

        /// <summary>
        /// Posts a journal entry for each inventory item if the sales journal ERRM setting is enabled. 
        /// </summary>
        /// <param name="icp">The inventory costing parameters.</param>
        private static OperationResponseList CostingJournalEntryERRM(InventoryCostingParameters icp)
        {
            // Posts one batch holding a debit and credit pair for each costed row.
            OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, "CostingJournalEntryERRM");
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Create the Journal Posting
                    JournalBatchPostings journalBatchPostings = new JournalBatchPostings();
                    // Each row adds a debit to the standard account looked up by code "AIC" and a
                    // credit to the one for "IIU", both for the row's initial total value.
                    foreach (InventoryDataRow dataRow in icp.InventoryDataRows)
                    {
                        Journal journalDetailDebit = new Journal();
                        journalDetailDebit.Act_Code = AccountCode.GetStandardAccountCode("AIC").ActCode;
                        // The sub-account is the product code parsed as a short. A non-numeric or
                        // out-of-range code throws, and the catch below records it before anything
                        // is posted.
                        journalDetailDebit.Sub_Act = short.Parse(dataRow.ProductCode);
                        journalDetailDebit.Trans_TypeFlag = JournalTranactionType.Debit;
                        journalDetailDebit.Trans_Amt = dataRow.InitialTotalValue;
                        journalDetailDebit.Description = icp.Payable.Supplier;
                        journalDetailDebit.Inv_Num = icp.Payable.InvoiceNumber.ToUpper();
                        // Uses the later of the costing invoice date and the row's received date.
                        // For example, an invoice on day 3 with receipt on day 5 posts on day 5,
                        // and equal dates use the invoice date.
                        if (icp.InvoiceDate < dataRow.DateReceived)
                        {
                            journalDetailDebit.Trans_Date = dataRow.DateReceived;
                        }
                        else
                        {
                            journalDetailDebit.Trans_Date = icp.InvoiceDate;
                        }

                        journalDetailDebit.Store_Loc = dataRow.Store;
                        journalDetailDebit.PONumber = dataRow.PONumber;
                        journalDetailDebit.Supplier = icp.Payable.Supplier;
                        journalDetailDebit.RollItem_Num = dataRow.RollItemNumber;
                        journalDetailDebit.ItemSeqNum = dataRow.ItemSequenceNumber;
                        journalDetailDebit.Comment = "COSTING INVENTORY";
                        journalBatchPostings.Add(journalDetailDebit);

                        // The credit entry is constructed from the debit entry and then given its
                        // own account and transaction type.
                        Journal journalDetailCredit = new Journal(journalDetailDebit, true);
                        journalDetailCredit.Act_Code = AccountCode.GetStandardAccountCode("IIU").ActCode;
                        journalDetailCredit.Trans_TypeFlag = JournalTranactionType.Credit;
                        journalBatchPostings.Add(journalDetailCredit);
                    }

                    // The batch is posted once, after every row is added. If any row throws before
                    // this line, Post is never called.
                    response.AddResults(journalBatchPostings.Post());
                }
            }
            catch (Exception ex)
            {
                response.AddResult("CostingJournalEntryERRM", ex);
            }

            return response;
        }

        /// <summary>
        /// Updates the AP invoice number for the inventory ItemHst/RollHst
        /// </summary>
        /// <param name="icp"></param>
        private static OperationResponseList UpdateAPInvNumOnHistory(InventoryCostingParameters icp)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, "UpdateAPInvNumInItemHst");
            try
            {
                // Runs one update per row on a fresh command. Rows affected are not checked, so a
                // row with no matching history changes nothing and raises no error.
                foreach (InventoryDataRow dataRow in icp.InventoryDataRows)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Any product code that is not a roll takes the item history branch,
                        // including codes of other inventory types.
                        if (ProdCode.InvType(dataRow.ProductCode) == InventoryType.Roll)
                        {
                            // Only roll history rows with status 'N' for this roll receive the
                            // uppercased invoice number.
                            cmd.CommandText = "Update dbo.RollHst Set [Inv_Num] = @InvoiceNumber Where [Roll_Num] = @RollNum AND [Status] = 'N'";
                            SqlHelper.AddWithValue(cmd, "@InvoiceNumber", icp.Payable.InvoiceNumber.ToUpper());
                            SqlHelper.AddWithValue(cmd, "@RollNum", dataRow.RollItemNumber);
                            SqlHelper.DumpSqlCommand(cmd, false);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            // Item history rows are matched on item number and sequence number and
                            // limited to Trans_Type 'A'. The row's RollItemNumber supplies the
                            // item number.
                            cmd.CommandText = "Update ItemHst Set [Inv_Number] = @InvoiceNumber WHERE [Item_Num] = @ItemNum AND [Seqnum] = @Seqnum AND Trans_Type = 'A'";
                            SqlHelper.AddWithValue(cmd, "@InvoiceNumber", icp.Payable.InvoiceNumber.ToUpper());
                            SqlHelper.AddWithValue(cmd, "@ItemNum", dataRow.RollItemNumber);
                            SqlHelper.AddWithValue(cmd, "@Seqnum", dataRow.ItemSequenceNumber);
                            SqlHelper.DumpSqlCommand(cmd, false);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                response.AddResult("UpdateAPInvNumOnHistory", ex);
            }

            return response;
        }

        /// <summary>
        /// Updates the costing information adjustment detail.
        /// </summary>
        /// <param name="inventoryDatas">The inventory data rows.</param>
        private static OperationResponseList PostCostingFromTransfer(List<InventoryDataRow> inventoryDatas)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, "PostCostingFromTransfer");

            try
            {
                // Update Adjustment for receiving
                foreach (InventoryDataRow inventoryDatarow in inventoryDatas)
                {
                    // First counts the adjustment detail rows whose original sequence number and
                    // product code match this row. The NOLOCK hint reads without waiting on locks
                    // held by other sessions.
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "Select Count(*) FROM dbo.AdjustmentDetail with (NOLOCK) Where OriginalSeqNum = @Seqnum AND Pr_Code = @ProductCode";
                        SqlHelper.AddWithValue(cmd, "@Seqnum", inventoryDatarow.Seqnum);                          // Put in the At seqnum for the item
                        SqlHelper.AddWithValue(cmd, "@ProductCode", inventoryDatarow.ProductCode);                // Put in the product code
                        // The count comes back from COUNT(*) as an int, so a direct cast of the
                        // scalar is used.
                        int count = (int)cmd.ExecuteScalar();

                        // Rows that were never the source of a transfer are skipped before any
                        // update is built.
                        if (count <= 0)
                        {
                            continue;
                        }

                        // Update the record with the Invoice Number and Date
                        using (SqlCommand cmd2 = DbLogon.SqlCommand)
                        {
                            // The table and key column depend on the inventory type: item transfer
                            // targets are matched on SystemRefNum, roll targets on Seqnum.
                            string tableName = null;
                            string fieldName = null;
                            if (ProdCode.InvType(inventoryDatarow.ProductCode) == InventoryType.Item)                  // Depending on the inventory type set the table and field
                            {
                                tableName = "ItemInventory";
                                fieldName = "SystemRefNum";
                            }

                            if (ProdCode.InvType(inventoryDatarow.ProductCode) == InventoryType.Roll)
                            {
                                tableName = "RollInventory";
                                fieldName = "Seqnum";
                            }

                            // Table and column names are joined into the text from the fixed pairs
                            // above, while all values stay parameters. The subquery returns every
                            // transfer target recorded for this source, so all targets get the
                            // invoice number and date in one statement.
                            cmd2.CommandText = "Update dbo.[" + tableName + "] Set Inv_Num = @InvNum, Inv_Date = @InvDate Where [" + fieldName + "] IN (Select TransferSeqNum FROM dbo.AdjustmentDetail Where OriginalSeqNum = @Seqnum AND Pr_Code = @ProductCode)";
                            // These invoice values come from the data row itself, not from the
                            // payable as in the other steps.
                            SqlHelper.AddWithValue(cmd2, "@InvNum", inventoryDatarow.InvoiceNumber);                        // Put in the invoice number
                            SqlHelper.AddWithValue(cmd2, "@InvDate", inventoryDatarow.InvoiceDate);                        // Put in the invoice date
                            SqlHelper.AddWithValue(cmd2, "@Seqnum", inventoryDatarow.Seqnum);                          // Put in the At seqnum for the item
                            SqlHelper.AddWithValue(cmd2, "@ProductCode", inventoryDatarow.ProductCode);                // Put in the product code

                            cmd2.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                response.AddResult("PostCostingFromTransfer", e);
            }

            return response;
        }
        /// <summary>
        /// Updates the order lines.
        /// </summary>
        /// <param name="inventoryDatas">The inventory datas.</param>
        private static Tuple<List<string>, OperationResponseList> UpdateOrderLines(List<InventoryDataRow> inventoryDatas)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, "UpdateOrderLines");
            List<string> orderInvoiceArr = new List<string>(); // Contains a list of OrderLine invoice numbers where effected lines were been AP Invoiced
            // Amounts for the adjustment journal entries. Each qualifying line overwrites both
            // values before using them.
            double diffPerUnit = 0.0;
            double diffCredit = 0.0;

            // Holds a boolean that when true tells the UI to show the clear cost dialog.
            bool updateOrderLineGrossCost = false;

            // Passed to every order-line and order save in this method.
            bool skipDocumentHelper = true;

            // A single batch collects the adjustment entries for all rows and is posted once after
            // the loop.
            JournalBatchPostings journalBatchPostings = new JournalBatchPostings();

            try
            {
                // Loop through the inventory records and update the details
                foreach (InventoryDataRow inventoryDatarow in inventoryDatas)
                {
                    // Handle a roll
                    if (ProdCode.InvType(inventoryDatarow.ProductCode) == InventoryType.Roll)
                    {
                        // Roll inventory is loaded here by RollItemNumber, while
                        // UpdateInventoryRecords loaded it by Seqnum. The costs read here are what
                        // the order lines receive.
                        RollInventory rollInventory = RollInventory.Get(inventoryDatarow.RollItemNumber); // Gets an object that has the data populated that we need to save and does not perform a lock

                        // Get the records
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            // Returns the invoice and line numbers of this roll's history rows
                            // whose status is not 'N', 'E' or 'D'. Each one leads to an order and
                            // a line number to reprice.
                            cmd.CommandText = "Select [Inv_Num], [Line_Num] FROM dbo.[RollHst] with (NoLock) Where [Status] NOT IN ('N','E','D') AND [Roll_Num] = @RollNum";
                            SqlHelper.AddWithValue(cmd, "@RollNum", inventoryDatarow.RollItemNumber);
                            using (SqlDataReader dr = cmd.ExecuteReader())
                            {
                                // Loop each of the records and update
                                while (dr.Read())
                                {
                                    string invoiceNumber = dr.GetString(0);
                                    // Line numbers are read as 16-bit values and compared with
                                    // each order line's Line_Num below.
                                    short lineNumber = dr.GetInt16(1);

                                    // Get Order Information
                                    Order order = Order.Get(OrderTypeFlag.Order, invoiceNumber, false, false);
                                    // A missing order is reported and its history row skipped, so
                                    // the remaining history rows are still processed.
                                    if (order == null)
                                    {
                                        response.AddResult("UpdateOrderLines", "Error getting Order. Object was null");
                                        continue;
                                    }

                                    // Every line of the order is flagged as in receiving and
                                    // costing, but only the line matching both the history line
                                    // number and this roll is repriced.
                                    foreach (OrderLine ol in order.Lines)
                                    {
                                        ol.InReceiving = true;  // See Comment Note 221550001875 for InRecevingCalculations
                                        ol.InCosting = true;
                                        if (lineNumber == ol.Line_Num && rollInventory.Roll_Num == ol.Roll_Item_Num)
                                        {
                                            // Reserved, cut, delivered and staged lines take every
                                            // cost from the roll. PO cost follows gross cost only
                                            // when the order's ERRM flag is off, and otherwise is
                                            // left for the adjustment entries below.
                                            if (Utilities.Inlist(ol.StatusFlag, new object[] { OrderLineStatus.Reserved, OrderLineStatus.Cut, OrderLineStatus.Delivered, OrderLineStatus.Staged }))	// See Note 990102 about these line statuses
                                            {
                                                ol.Net_Cost = rollInventory.Net_Cost;
                                                ol.Net_Cost = rollInventory.Net_Cost;
                                                ol.Grs_Cost = rollInventory.Grs_Cost;

                                                if (!order.ERRM)
                                                {
                                                    ol.POCost = rollInventory.Grs_Cost;
                                                }

                                                ol.Freight = rollInventory.Freight;
                                                ol.Load = rollInventory.Load;
                                                // Overhead is recalculated from the line after its
                                                // costs have been assigned.
                                                ol.Overhead = Overhead.CalculateOverhead(ol);
                                                response.AddResults(ol.Save(skipDocumentHelper));
                                            }

                                            // Job-costed lines are repriced only while their order
                                            // is open. A closed order keeps its line costs, but a
                                            // difference from the roll cost is still detected.
                                            if (ol.StatusFlag == OrderLineStatus.JobCosted)
                                            {
                                                bool isInvoiceClosed = order.IsClosed;

                                                // Once set, this flag stays true for the rest of the
                                                // call. Every later job-costed line on an order with
                                                // ERRM off therefore also adds its invoice number.
                                                if (ol.Grs_Cost != rollInventory.Grs_Cost || ol.Freight != rollInventory.Freight)
                                                {
                                                    updateOrderLineGrossCost = true;
                                                }

                                                if (!isInvoiceClosed)
                                                {
                                                    ol.Net_Cost = rollInventory.Net_Cost;
                                                    ol.Grs_Cost = rollInventory.Grs_Cost;
                                                    ol.Freight = rollInventory.Freight;
                                                    ol.Load = rollInventory.Load;
                                                    ol.Overhead = Overhead.CalculateOverhead(ol);
                                                    response.AddResults(ol.Save(skipDocumentHelper));
                                                }

                                                if (updateOrderLineGrossCost && !order.ERRM)
                                                {
                                                    // The list is not checked for duplicates, so the
                                                    // same invoice number can appear more than once when
                                                    // several lines or rows qualify.
                                                    orderInvoiceArr.Add(order.Inv_Num);
                                                }
                                            }

                                            // Adjustment entries are made only for original
                                            // invoices or claims on ERRM orders, and only when a
                                            // delivered or job-costed line has a PO cost that
                                            // differs from its gross cost after cost rounding.
                                            if (Utilities.Inlist(order.Inv_Type, new object[] { InvoiceType.OriginalInvoice, InvoiceType.Claim }) && order.ERRM && Utilities.Inlist(ol.StatusFlag, new object[] { OrderLineStatus.Delivered, OrderLineStatus.JobCosted }) && (MathHelper.RoundCost(ol.POCost) != MathHelper.RoundCost(ol.Grs_Cost)))
                                            {
                                                // The first value is the negated PO cost total
                                                // rounded to two places. The second adds it to the
                                                // rounded gross total. For example, PO cost 10,
                                                // gross cost 12 and quantity 5 give -50 and 60 - 50
                                                // = 10.
                                                diffPerUnit = MathHelper.Round(-1 * (ol.POCost * ol.Qty), 2);
                                                diffCredit = MathHelper.Round(ol.Grs_Cost * ol.Qty, 2) + diffPerUnit;

                                                // This entry is posted as a credit to the account
                                                // for code "INV" for the second amount. A gross cost
                                                // below the PO cost gives a negative amount.
                                                Journal journalDetailDebit = new Journal();
                                                journalDetailDebit.Description = rollInventory.Supplier;
                                                journalDetailDebit.Supplier = rollInventory.Supplier;
                                                journalDetailDebit.PONumber = rollInventory.PONumber;
                                                journalDetailDebit.Sub_Act = short.Parse(rollInventory.Pr_Code);
                                                journalDetailDebit.Inv_Num = rollInventory.Inv_Num;

                                                AccountingSettings settings = new AccountingSettings("");
                                                // If the accounting period of the delivery ticket
                                                // date is closed, the entry is dated with the roll's
                                                // invoice date instead.
                                                if (settings.PeriodClosed(ol.DelTktDate))
                                                {
                                                    journalDetailDebit.Trans_Date = rollInventory.Inv_Date;
                                                }
                                                else
                                                {
                                                    journalDetailDebit.Trans_Date = ol.DelTktDate;
                                                }

                                                journalDetailDebit.Comment = "COSTING INVENTORY";
                                                journalDetailDebit.Store_Loc = rollInventory.Store;
                                                journalDetailDebit.RollItem_Num = rollInventory.Roll_Num;
                                                journalDetailDebit.ItemSeqNum = 0;
                                                journalDetailDebit.BOL = "";
                                                journalDetailDebit.OEInv_Num = order.Inv_Num;
                                                journalDetailDebit.OELine_Num = lineNumber;
                                                journalDetailDebit.JobNumber = order.JobNumber;
                                                journalDetailDebit.Act_Code = AccountCode.GetStandardAccountCode("INV").ActCode;
                                                journalDetailDebit.Trans_TypeFlag = JournalTranactionType.Credit;
                                                journalDetailDebit.Trans_Amt = diffCredit;
                                                journalBatchPostings.Add(journalDetailDebit);

                                                // The offsetting entry is a debit to the account for
                                                // code "WIM" for the same amount.
                                                Journal journalDetailCredit = new Journal(journalDetailDebit, true);
                                                journalDetailCredit.Act_Code = AccountCode.GetStandardAccountCode("WIM").ActCode;
                                                journalDetailCredit.Trans_TypeFlag = JournalTranactionType.Debit;
                                                journalBatchPostings.Add(journalDetailCredit);

                                                // Job-costed lines get a second pair: a debit to the
                                                // "COC" account for claims or the "COM" account
                                                // otherwise, and a credit to "WIM". Both carry the
                                                // product code as sub-account.
                                                if (ol.StatusFlag == OrderLineStatus.JobCosted)
                                                {
                                                    Journal journalDetailCredit2 = new Journal(journalDetailDebit, true);
                                                    journalDetailCredit2.Trans_TypeFlag = JournalTranactionType.Debit;
                                                    if (order.Inv_Type == InvoiceType.Claim)
                                                    {
                                                        journalDetailCredit2.Act_Code = AccountCode.GetStandardAccountCode("COC").ActCode;
                                                    }
                                                    else
                                                    {
                                                        journalDetailCredit2.Act_Code = AccountCode.GetStandardAccountCode("COM").ActCode;
                                                    }

                                                    journalDetailCredit2.Sub_Act = short.Parse(rollInventory.Pr_Code);
                                                    journalBatchPostings.Add(journalDetailCredit2);

                                                    Journal journalDetailDebit2 = new Journal(journalDetailDebit, true);
                                                    journalDetailDebit2.Trans_TypeFlag = JournalTranactionType.Credit;
                                                    journalDetailDebit2.Act_Code = AccountCode.GetStandardAccountCode("WIM").ActCode;
                                                    journalDetailDebit2.Sub_Act = short.Parse(rollInventory.Pr_Code);
                                                    journalBatchPostings.Add(journalDetailDebit2);
                                                }

                                                // The stored PO cost for this invoice line is set to
                                                // the line's gross cost through a direct update
                                                // instead of through the line object.
                                                using (SqlCommand cmd2 = DbLogon.SqlCommand)
                                                {
                                                    cmd2.CommandText = "Update CustLine Set POCost = @LineGrsCost Where Inv_Num = @InvoiceNumber and Line_Num = @LineNumber";
                                                    SqlHelper.AddWithValue(cmd2, "@LineGrsCost", ol.Grs_Cost);
                                                    SqlHelper.AddWithValue(cmd2, "@InvoiceNumber", order.Inv_Num);
                                                    SqlHelper.AddWithValue(cmd2, "@LineNumber", lineNumber);
                                                    cmd2.ExecuteNonQuery();
                                                }
                                            }

                                            // The order is saved once for each matching line,
                                            // inside the line loop.
                                            response.AddResults(order.Save(skipDocumentHelper));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Item records are loaded by the row's Seqnum, the same key
                    // UpdateInventoryRecords used.
                    if (ProdCode.InvType(inventoryDatarow.ProductCode) == InventoryType.Item)
                    {
                        ItemInventory itemInventory = ItemInventory.Get(inventoryDatarow.Seqnum);  // Gets a object that has the data populated that we need to save and does not perform a lock

                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            // Item history rows with Trans_Type 'C' or 'J' supply the invoice
                            // numbers of orders that used this item and sequence.
                            cmd.CommandText = "Select [Inv_Number] FROM dbo.ItemHst with (NOLOCK) Where [Item_Num] = @ItemNum AND [SeqNum] = @Seqnum AND [Trans_Type] IN ('C','J')";
                            SqlHelper.AddWithValue(cmd, "@ItemNum", itemInventory.Item_Num);
                            SqlHelper.AddWithValue(cmd, "@Seqnum", itemInventory.SeqNum);
                            SqlHelper.DumpSqlCommand(cmd, false);
                            using (SqlDataReader dr = cmd.ExecuteReader())
                            {
                                // Loop each of the records and update
                                while (dr.Read())
                                {
                                    string invoiceNumber = dr.GetString(0);

                                    // Get Order Information
                                    Order order = Order.Get(OrderTypeFlag.Order, invoiceNumber, true, true);

                                    // Lines are matched to this item by item number and sequence
                                    // number, not by line number as rolls are.
                                    foreach (OrderLine ol in order.Lines)
                                    {
                                        ol.InReceiving = true;  // See Comment Note 221550001875 for InRecevingCalculations
                                        ol.InCosting = true;
                                        if (ol.Roll_Item_Num == itemInventory.Item_Num && ol.ItemSeqNum == itemInventory.SeqNum)
                                        {
                                            // Repricing works as in the roll branch: every cost
                                            // comes from the item record, and PO cost is set only
                                            // on orders with ERRM off.
                                            if (Utilities.Inlist(ol.StatusFlag, new object[] { OrderLineStatus.Reserved, OrderLineStatus.Cut, OrderLineStatus.Delivered, OrderLineStatus.Staged })) 	// See Comment Note 990102 about these line statuses
                                            {
                                                ol.Net_Cost = itemInventory.Net_Cost;
                                                ol.Grs_Cost = itemInventory.Grs_Cost;

                                                if (!order.ERRM)
                                                {
                                                    ol.POCost = itemInventory.Grs_Cost;
                                                }

                                                ol.Freight = itemInventory.Freight;
                                                ol.Load = itemInventory.Load;
                                                ol.Overhead = Overhead.CalculateOverhead(ol);
                                                response.AddResults(ol.Save(skipDocumentHelper));
                                            }

                                            if (ol.StatusFlag == OrderLineStatus.JobCosted)
                                            {
                                                bool isInvoiceClosed = order.IsClosed;

                                                // Same closed-order rule as rolls: a difference sets
                                                // the shared flag, and the line is repriced only
                                                // while the order is open.
                                                if (ol.Grs_Cost != itemInventory.Grs_Cost || ol.Freight != itemInventory.Freight)
                                                {
                                                    updateOrderLineGrossCost = true;
                                                }

                                                if (!isInvoiceClosed)
                                                {
                                                    ol.Net_Cost = itemInventory.Net_Cost;
                                                    ol.Grs_Cost = itemInventory.Grs_Cost;
                                                    ol.Freight = itemInventory.Freight;
                                                    ol.Load = itemInventory.Load;
                                                    ol.Overhead = Overhead.CalculateOverhead(ol);
                                                    response.AddResults(ol.Save(skipDocumentHelper));
                                                }

                                                if (updateOrderLineGrossCost && !order.ERRM)
                                                {
                                                    // Here the line's own invoice number is added, where
                                                    // the roll branch adds the order's.
                                                    string invNum = ol.Inv_Num;
                                                    orderInvoiceArr.Add(invNum);
                                                }
                                            }

                                            // On ERRM orders, lines in the early statuses take
                                            // gross cost as PO cost directly. Delivered or
                                            // job-costed lines with a rounded difference also get
                                            // adjustment entries. Unlike rolls, the invoice type
                                            // is not checked.
                                            if (order.ERRM)
                                            {
                                                if (Utilities.Inlist(ol.StatusFlag, new object[] { OrderLineStatus.None, OrderLineStatus.Cut, OrderLineStatus.Reserved, OrderLineStatus.Staged }))
                                                {
                                                    ol.POCost = ol.Grs_Cost;
                                                    response.AddResults(ol.Save(skipDocumentHelper));
                                                }

                                                if (Utilities.Inlist(ol.StatusFlag, new object[] { OrderLineStatus.Delivered, OrderLineStatus.JobCosted }) && (MathHelper.RoundCost(ol.POCost) != MathHelper.RoundCost(ol.Grs_Cost)))
                                                {
                                                    // Same arithmetic as for rolls. For example, PO cost
                                                    // 8, gross cost 7.5 and quantity 4 give -32 and 30 -
                                                    // 32 = -2, which makes the credit amount negative.
                                                    diffPerUnit = MathHelper.Round(-1 * (ol.POCost * ol.Qty), 2);
                                                    diffCredit = MathHelper.Round(ol.Grs_Cost * ol.Qty, 2) + diffPerUnit;

                                                    Journal journalDetailDebit = new Journal();
                                                    journalDetailDebit.Description = itemInventory.Supplier;
                                                    journalDetailDebit.Supplier = itemInventory.Supplier;
                                                    journalDetailDebit.PONumber = itemInventory.PONumber;
                                                    journalDetailDebit.Act_Code = AccountCode.GetStandardAccountCode("INV").ActCode;
                                                    journalDetailDebit.Trans_TypeFlag = JournalTranactionType.Credit;
                                                    journalDetailDebit.Sub_Act = short.Parse(itemInventory.Pr_Code);
                                                    journalDetailDebit.Inv_Num = itemInventory.Inv_Num;

                                                    // Settings are built for each qualifying line. When
                                                    // the delivery ticket date's period is closed, the
                                                    // item's invoice date is used instead.
                                                    AccountingSettings settings = new AccountingSettings("");
                                                    if (settings.PeriodClosed(ol.DelTktDate))
                                                    {
                                                        journalDetailDebit.Trans_Date = itemInventory.Inv_Date;
                                                    }
                                                    else
                                                    {
                                                        journalDetailDebit.Trans_Date = ol.DelTktDate;
                                                    }

                                                    journalDetailDebit.Comment = "COSTING INVENTORY";
                                                    journalDetailDebit.Store_Loc = itemInventory.Store;
                                                    journalDetailDebit.RollItem_Num = itemInventory.Item_Num;
                                                    journalDetailDebit.ItemSeqNum = itemInventory.SeqNum;
                                                    journalDetailDebit.BOL = "";
                                                    journalDetailDebit.OEInv_Num = order.Inv_Num;
                                                    journalDetailDebit.OELine_Num = ol.Line_Num;
                                                    journalDetailDebit.JobNumber = order.JobNumber;
                                                    journalDetailDebit.Trans_Amt = diffCredit;
                                                    journalBatchPostings.Add(journalDetailDebit);

                                                    Journal journalDetailCredit = new Journal(journalDetailDebit, true);
                                                    journalDetailCredit.Act_Code = AccountCode.GetStandardAccountCode("WIM").ActCode;
                                                    journalDetailCredit.Trans_TypeFlag = JournalTranactionType.Debit;
                                                    journalBatchPostings.Add(journalDetailCredit);

                                                    // The second pair mirrors the roll branch: a debit
                                                    // to "COC" for claims or "COM" otherwise, then a
                                                    // credit to "WIM".
                                                    if (ol.StatusFlag == OrderLineStatus.JobCosted)
                                                    {
                                                        Journal journalDetailDebit2 = new Journal(journalDetailDebit, true);
                                                        journalDetailDebit2.Trans_TypeFlag = JournalTranactionType.Debit;
                                                        if (order.Inv_Type == InvoiceType.Claim)
                                                        {
                                                            journalDetailDebit2.Act_Code = AccountCode.GetStandardAccountCode("COC").ActCode;
                                                        }
                                                        else
                                                        {
                                                            journalDetailDebit2.Act_Code = AccountCode.GetStandardAccountCode("COM").ActCode;
                                                        }

                                                        journalDetailDebit2.Sub_Act = short.Parse(itemInventory.Pr_Code);
                                                        journalBatchPostings.Add(journalDetailDebit2);

                                                        Journal journalDetailCredit2 = new Journal(journalDetailDebit, true);
                                                        journalDetailCredit2.Trans_TypeFlag = JournalTranactionType.Credit;
                                                        journalDetailCredit2.Act_Code = AccountCode.GetStandardAccountCode("WIM").ActCode;
                                                        journalDetailCredit2.Sub_Act = short.Parse(itemInventory.Pr_Code);
                                                        journalBatchPostings.Add(journalDetailCredit2);
                                                    }

                                                    // After the entries are queued, PO cost equals gross
                                                    // cost. A later run with an unchanged cost therefore
                                                    // finds no rounded difference and posts nothing
                                                    // again.
                                                    ol.POCost = ol.Grs_Cost;
                                                    response.AddResults(ol.Save(skipDocumentHelper));
                                                }
                                            }
                                        }
                                        // This save is inside the line loop, so the order is saved
                                        // once for every line, whether or not the line matched.
                                        response.AddResults(order.Save(skipDocumentHelper));
                                    }
                                }
                            }
                        }
                    }
                }

                if (journalBatchPostings != null)
                {
                    // Posted once for all rows. An exception before this point means no entries
                    // from this call are posted.
                    response.AddResults(journalBatchPostings.Post());
                }
            }
            catch (Exception ex)
            {
                response.AddResult("UpdateOrderLines", ex);
            }

            // The invoice list is returned even when errors were recorded.
            return new Tuple<List<string>, OperationResponseList>(orderInvoiceArr, response);
        }

        /// <summary>
        /// Updates the cost of history records.
        /// </summary>
        /// <param name="inventoryDatas">The inventory data rows.</param>
        private static OperationResponseList UpdateCostOfHistoryRecords(List<InventoryDataRow> inventoryDatas)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, "UpdateCostOfHistoryRecords");
            try
            {
                foreach (InventoryDataRow inventoryDatarow in inventoryDatas)
                {
                    // Handle a roll
                    if (ProdCode.InvType(inventoryDatarow.ProductCode) == InventoryType.Roll)
                    {
                        // Every roll history row for this roll except those with status 'D' gets
                        // the row's gross cost as given. The roll record itself stored the rounded
                        // cost.
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            cmd.CommandText = "Update dbo.[RollHst] Set Grs_Cost = @GrsCost Where Roll_Num = @RollNum And [Status] != @Status";
                            SqlHelper.AddWithValue(cmd, "@GrsCost", inventoryDatarow.GrossCost);
                            SqlHelper.AddWithValue(cmd, "@RollNum", inventoryDatarow.RollItemNumber);
                            SqlHelper.AddWithValue(cmd, "@Status", "D");
                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (ProdCode.InvType(inventoryDatarow.ProductCode) == InventoryType.Item)
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            // Item history rows other than Trans_Type 'B' get the gross cost and a
                            // current value recomputed in SQL and rounded to four places. For
                            // example, 40 available at 1.25 gives 50.
                            cmd.CommandText = "Update dbo.[ItemHst] Set Grs_Cost = @GrsCost, CurrentValue = ROUND(Qty_Avail * @GrsCost, 4) Where Item_Num = @ItemNum And SeqNum = @Seqnum And Trans_Type != @TransType";
                            SqlHelper.AddWithValue(cmd, "@GrsCost", inventoryDatarow.GrossCost);
                            SqlHelper.AddWithValue(cmd, "@ItemNum", inventoryDatarow.RollItemNumber);
                            SqlHelper.AddWithValue(cmd, "@Seqnum", inventoryDatarow.ItemSequenceNumber);
                            SqlHelper.AddWithValue(cmd, "@TransType", "B");
                            SqlHelper.DumpSqlCommand(cmd, false);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                response.AddResult("UpdateCostOfHistoryRecords", ex);
            }

            return response;
        }

        /// <summary>
        /// Saves the e-commerce invoice. When the costing is not a direct post, each detail's match
        /// list is first rebuilt from its costing matches.
        /// </summary>
        private static OperationResponseList UpdateEcommerceInvoice(ECInvoice invoice, bool isDirectPost)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Update, false, "UpdateEcommerceInvoice");

            if (!isDirectPost)
            {
                invoice.Details = CreateMatchDataForLines(invoice.Details);
            }

            // Save Ecommerce Invoice
            try
            {
                // The invoice's own save response replaces the one created above, which is
                // returned only if Save throws.
                response = invoice.Save(false);
            }
            catch (Exception ex)
            {
                response.AddResult("UpdateEcommerceInvoice", ex);
            }

            return response;
        }

        /// <summary>
        /// Appends Comments on the Costing Screen to the AP invoice SetActsPayNote
        /// </summary>
        /// <param name="inAPSeqNum"></param>
        /// <param name="icp"></param>
        private static OperationResponseList PostAPComments(int inAPSeqNum, InventoryCostingParameters icp)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Insert, false, "PostAPComments");
            try
            {

                // The purchase order note is used only when the setting is on and rows exist. The
                // order is looked up from the first row's PO number only, so rows from other
                // purchase orders add nothing.
                InventorySettings inventorySettings = new InventorySettings(DbLogon.Username);
                string poNote = "";
                if (inventorySettings.SendPONotesToAP && icp.InventoryDataRows != null && icp.InventoryDataRows.Count > 0)
                {
                    PurOrder purOrder = PurOrder.Get(icp.InventoryDataRows[0].PONumber);
                    if (purOrder != null)
                    {
                        // The note text is fetched by the purchase order's SeqNum. If no purchase
                        // order is found, the note stays empty.
                        poNote = CommentsBuffer.GetPurchaseOrderNote(purOrder.SeqNum, true);
                    }
                }

                if (icp.EcommerceInvoice != null)
                {
                    // Header_Note is read without a null check, so it must be non-null whenever an
                    // e-commerce invoice is present.
                    if (icp.EcommerceInvoice.Header_Note.Length > 0)
                    {
                        if (poNote.Length > 0)
                        {
                            // The header note is inserted as a paragraph before every closing div.
                            // For example, "<div>A</div>" with header H becomes
                            // "<div>A<p><span>H</span></p></div>". Without a PO note, the header
                            // note is used as it is.
                            poNote = poNote.Replace("</div>", "<p><span>" + icp.EcommerceInvoice.Header_Note + "</span></p></div>");
                        }
                        else
                        {
                            poNote = icp.EcommerceInvoice.Header_Note;
                        }
                    }
                }

                if (poNote.Length > 0)
                {
                    // The note call is skipped when both sources are empty.
                    CommentsBuffer.LegacySetActsPayNote(inAPSeqNum, poNote, true);
                }
            }
            catch (Exception ex)
            {
                response.AddResult("PostAPComments", ex);
            }

            return response;
        }

        /// <summary>
        /// Builds one match for each costing match on every invoice detail and returns the same
        /// list after changing it in place.
        /// </summary>
        private static List<ECInvoiceDetail> CreateMatchDataForLines(List<ECInvoiceDetail> invoiceDetails)
        {
            foreach (ECInvoiceDetail ecInvoiceDetail in invoiceDetails)
            {
                ECInvoice_Match ecInvoiceMatch = null;
                // A fresh list is assigned first, so earlier matches are discarded even when the
                // detail has no costing matches.
                ecInvoiceDetail.Matches = new List<ECInvoice_Match>();
                foreach (InventoryDataRow inventoryDataRow in ecInvoiceDetail.CostingMatches)
                {
                    ecInvoiceMatch = new ECInvoice_Match();
                    ecInvoiceMatch.Detail_SeqNum = ecInvoiceDetail.Seq_Num;

                    //Get the PO_Num and PO_Line
                    Tuple<string, int> returnValue = PurOrder.DeformatPurchaseOrderNumber(inventoryDataRow.PONumber);
                    // The formatted PO number is split into the order number and line number.
                    ecInvoiceMatch.PO_Num = returnValue.Item1;
                    ecInvoiceMatch.PO_Line = returnValue.Item2;

                    if (ProdCode.InvType(inventoryDataRow.ProductCode) == InventoryType.Roll)
                    {
                        // Roll matches in "SF" have their quantity divided by 9, so 90 becomes 10.
                        // Other units keep the detail quantity, and roll matches carry item
                        // sequence 0.
                        if (ecInvoiceDetail.UOM == "SF")
                        {
                            ecInvoiceMatch.Qty_Matched = ecInvoiceDetail.Qty / 9;
                        }
                        else
                        {
                            ecInvoiceMatch.Qty_Matched = ecInvoiceDetail.Qty;
                        }

                        ecInvoiceMatch.Item_SeqNum = 0;
                    }
                    else
                    {
                        // Item matches keep the row's item sequence number and the detail quantity
                        // unchanged.
                        ecInvoiceMatch.Item_SeqNum = inventoryDataRow.ItemSequenceNumber;
                        ecInvoiceMatch.Qty_Matched = ecInvoiceDetail.Qty;
                    }

                    ecInvoiceMatch.PO_PrCode = inventoryDataRow.ProductCode;
                    ecInvoiceMatch.Item_Num = inventoryDataRow.RollItemNumber;
                    // Length, width and unit price come from the invoice detail, not the inventory
                    // row. Every match built here is marked as not auto-matched.
                    ecInvoiceMatch.Len_Matched = ecInvoiceDetail.Length;
                    ecInvoiceMatch.Wid_Matched = ecInvoiceDetail.Width;
                    ecInvoiceMatch.AutoMatched = false;
                    ecInvoiceMatch.UnitPrice = ecInvoiceDetail.Unit_Price;
                    ecInvoiceDetail.Matches.Add(ecInvoiceMatch);
                }
            }

            return invoiceDetails;
        }

        /// <summary>
        /// Uses the same validation, null payable check and transaction pattern as PostPayable, but
        /// writes no inventory, order or history records.
        /// </summary>
        public static OperationResponseList DirectPostPostPayable(InventoryCostingParameters icp)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "DirectPostPostPayable");

            response.Validation = icp.Validate(ModelOperation.Save);

            if (response.IsError)
            {
                response.AddResult("DirectPostPostPayable", "There are errors with the costing data");
                return response;
            }

            try
            {
                Payable payable = icp.Payable;

                if (payable == null)
                {
                    response.AddResult("DirectPostPostPayable", "Payable was null");
                    return response;
                }

                // Save all data
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Only the payable, its note and the e-commerce invoice are written inside
                    // this transaction.
                    DbLogon.BeginTransation(cmd);

                    response.AddResults(payable.Save(false));

                    // Insert comments recorded during AP entry
                    if (!response.IsError)
                    {
                        response.AddResults(PostAPComments(payable.SeqNum, icp));
                    }

                    // Update ec invoice
                    if (icp.EcommerceInvoice != null && !response.IsError)
                    {
                        // The DirectPost flag is passed through, so match data is rebuilt only
                        // when that flag is false.
                        response.AddResults(UpdateEcommerceInvoice(icp.EcommerceInvoice, icp.DirectPost));
                    }

                    if (!response.IsError)
                    {
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }
            catch(Exception ex)
            {
                response.AddResult("DirectPostPostPayable", "Error: " + ex.ToString());
                // Unlike PostPayable, the exception is rethrown after being added, so the caller
                // receives the exception instead of this response.
                throw;
            }

            return response;
        }

        /// <summary>
        /// Checks the locks.
        /// </summary>
        /// <param name="icp">The icp.</param>
        public static OperationResponseList CheckLocks(InventoryCostingParameters icp)
        {
            // Collects lock errors without stopping. An empty response means every checked row
            // carried locks that this session owns.
            OperationResponseList response = new OperationResponseList(ModelOperation.Unknown, false, "CheckLocks");

            // For e-commerce costing, each detail's costing matches are checked instead of
            // InventoryDataRows. Consolidation sources are checked in both cases.
            if (icp.EcommerceInvoice != null)
            {
                foreach (ECInvoiceDetail invoiceDetail in icp.EcommerceInvoice.Details)
                {
                    response.AddResults(CheckInventoryDataRowLocks(invoiceDetail.CostingMatches));
                }
            }
            else
            {
                response.AddResults(CheckInventoryDataRowLocks(icp.InventoryDataRows));
            }

            if (icp.ConsolidateInventory != null)
            {
                response.AddResults(CheckInventoryDataRowLocks(icp.ConsolidateInventory));
            }

            return response;
        }

        /// <summary>
        /// Checks consolidation entries through their source rows only, by converting them to
        /// inventory rows and reusing the row check.
        /// </summary>
        private static OperationResponseList CheckInventoryDataRowLocks(List<Zenlavo.BusinessLogic.Inventory.Consolidate.ConsolidateInventory> consolidates)
        {
            // Convert to a inventory data rows so we can just us the logic below
            List<InventoryDataRow> dataRows = new List<InventoryDataRow>();
            foreach (Zenlavo.BusinessLogic.Inventory.Consolidate.ConsolidateInventory consolidateInventory in consolidates)
            {
                dataRows.Add(consolidateInventory.ConsolidateFrom);
            }

            return CheckInventoryDataRowLocks(dataRows);
        }

        /// <summary>
        /// Checks the inventory data row locks.
        /// </summary>
        /// <param name="dataRows">The data rows.</param>
        private static OperationResponseList CheckInventoryDataRowLocks(List<InventoryDataRow> dataRows)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Unknown, false, "CheckInventoryDataRowLocks");

            // Each row must carry at least one lock and own every lock it carries. Otherwise an
            // error result is added for that row.
            foreach (InventoryDataRow inventoryDataRow in dataRows)
            {
                // Check own locks...
                if (inventoryDataRow.Locks != null)
                {
                    // An empty list is reported as not locked, and the loop below then has nothing
                    // to check.
                    if (inventoryDataRow.Locks.Count == 0)
                    {
                        response.AddResult("InventoryNotLocked", string.Format("The inventory not locked, lock count is 0"));
                    }

                    foreach (LockEntry lockEntry in inventoryDataRow.Locks)
                    {
                        // OwnLock asks the shared record locking service whether this session
                        // holds the lock. If it does not, IsLocked finds the current holder for
                        // the message.
                        if (!DbLogon.RecordLocking.OwnLock(lockEntry, lockEntry.LockType, lockEntry.Value1, lockEntry.Value2, lockEntry.Value3).OwnLock)
                        {
                            LockOwner lockOwner = DbLogon.RecordLocking.IsLocked(lockEntry.LockType, lockEntry.Value1, lockEntry.Value2, lockEntry.Value3);
                            if (lockOwner != null)
                            {
                                response.AddResult("LockNotOwned", string.Format("Record: Lock Type: {0} Value1: {1} Value2: {2} Value3: {3} Was locked by User: {4} on Date:{5}", lockOwner.LockType.ToDisplayString(), lockOwner.Value1, lockOwner.Value2, lockOwner.Value3, lockOwner.Username, lockOwner.Date));
                            }
                            else
                            {
                                // No holder was found but the lock is still not owned, so the
                                // message cannot name a user.
                                response.AddResult("LockNotOwned", string.Format("The inventory is locked by an unknown user"));
                            }
                        }
                    }

                    // Skips the null-list result below for rows that have a lock list.
                    continue;
                }

                // Reached only when the row's Locks property is null.
                response.AddResult("InventoryNotLocked", string.Format("The inventory not locked, the property is null"));
            }

            return response;
        }

        /// <summary>
        /// Unlocks the costing.
        /// </summary>
        /// <param name="icp">The icp.</param>
        public static void UnLockCosting(InventoryCostingParameters icp)
        {
            // Gathers every lock carried by the costed rows and consolidation sources and releases
            // them through the record locking service.
            List<LockEntry> locks = new List<LockEntry>();

            // Collect the locks of the matched invoice lines
            if (icp.EcommerceInvoice != null)
            {
                foreach (ECInvoiceDetail invoiceDetail in icp.EcommerceInvoice.Details)
                {
                    foreach (InventoryDataRow dataRow in invoiceDetail.CostingMatches)
                    {
                        // Get the lock entries associated
                        if (dataRow.Locks != null)
                        {
                            foreach (LockEntry lockEntry in dataRow.Locks)
                            {
                                locks.Add(lockEntry);
                            }
                        }
                    }
                }

                if (locks.Count > 0)
                {
                    DbLogon.RecordLocking.UnLockList(locks, null);
                }
            }
            else
            {
                // Without an e-commerce invoice the locks come from InventoryDataRows, which must
                // not be null on this path.
                foreach (InventoryDataRow dataRow in icp.InventoryDataRows)
                {
                    if (dataRow.Locks != null)
                    {
                        foreach (LockEntry lockEntry in dataRow.Locks)
                        {
                            locks.Add(lockEntry);
                        }
                    }
                }
            }

            // Consolidation source locks are added on either path taken above.
            if (icp.ConsolidateInventory != null)
            {
                foreach (Zenlavo.BusinessLogic.Inventory.Consolidate.ConsolidateInventory consolidateInventoryData in icp.ConsolidateInventory)
                {
                    if (consolidateInventoryData.ConsolidateFrom.Locks != null)
                    {
                        foreach (LockEntry lockEntry in consolidateInventoryData.ConsolidateFrom.Locks)
                        {
                            locks.Add(lockEntry);
                        }
                    }
                }
            }

            if (locks.Count > 0)
            {
                // One call releases all collected locks. The call is skipped when nothing was
                // collected.
                DbLogon.RecordLocking.UnLockList(locks, null);
            }
        }
    }
}
