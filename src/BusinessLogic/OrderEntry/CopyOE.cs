/*
 * Builds a quote from an existing order or quote inside one database transaction. CopyToQuote
 * loads the source, then either reuses an existing quote named by the document number (locking it
 * first) or clones the source header with its lines cleared. It then forces the target to the
 * quote type, optionally links it to another quote, appends the chosen source lines and saves.
 * When requested, copied lines that share a style and color are merged and the quote is reloaded.
 * Any error recorded in the response list rolls the whole transaction back; otherwise it is
 * committed.
 */
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public class CopyOE
    {
        /// <summary>
        /// Copy Oder to Quote. Optionally relate existing quote.
        /// </summary>
        public static Tuple<OperationResponseList, Order> CopyToQuote(Zenlavo.Model.Flags.InvoiceType inSourceType,
            int inSeqNum, string inDocumentNumber, string inSalesperson, string inRelateQuoteNumber, 
            bool inCombineLikeLines, List<int> inLineNumbersToCopy)
        {
            // Collects every error from lookups, locking, saves and combines; its IsError state
            // decides whether the target is saved and whether the transaction commits.
            var orderResponseList = new OperationResponseList(ModelOperation.Export, false, "CopyOE");
            Order newOrder = null;
            // The source is found by sequence number after the invoice type is mapped to an order
            // type; a null result skips all work and returns a null order.
            Order order = Order.Get(Zenlavo.Model.Flags.InvoiceTypeMethods.GetOrderType(inSourceType), inSeqNum, true, true);
            Zenlavo.Locking.LockResults lockForNewQuote = null;
            if (order == null)
            {
                orderResponseList.AddResult("CopyToQuote", "Error finding source to copy");
            }
            else
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    // Everything below, including the related-quote save and the line combines,
                    // runs in this transaction, so a failure anywhere can be rolled back at the
                    // end.
                    Database.DbLogon.BeginTransation(command);

                    // add parameters to target order if document number provide and order exists
                    if (!string.IsNullOrWhiteSpace(inDocumentNumber))
                    {
                        // A document number that names an existing quote makes that quote the
                        // target instead of a fresh copy; its existing lines are kept and the
                        // copied lines are appended to them.
                        newOrder = Order.Get(Zenlavo.Model.Flags.OrderTypeFlag.Quote, inDocumentNumber, true, true);
                    }

                    // get existing or create new
                    if (newOrder != null)
                    {
                        // lock must exists for existing order or invalid
                        lockForNewQuote = Database.DbLogon.RecordLocking.Lock(
                            newOrder.LockType, newOrder.LockValue1, newOrder.LockValue2, newOrder.LockValue3, true);
                        // A failed lock only records an error; the rest still runs, but that error
                        // blocks the save and forces a rollback.
                        if (lockForNewQuote == null)
                        {
                            orderResponseList.AddResult("CopyToQuote", "Error locking existing quote: " + inDocumentNumber);
                        }
                    }
                    else
                    {
                        // create new from original order
                        if (order.Inv_Type == Zenlavo.Model.Flags.InvoiceType.Quote)
                        {
                            // do not copy state flags from quote
                            newOrder = new Order(order, false);
                        }
                        else
                        {
                            // Passing true carries the source's state flags over; a quote source
                            // (branch above) passes false so its flags are not copied.
                            newOrder = new Order(order, true);
                        }
                        // replace salesperson if provided
                        if (!string.IsNullOrWhiteSpace(inSalesperson))
                        {
                            newOrder.Salesman1 = inSalesperson;
                        }
                        // delete all lines
                        newOrder.Lines.Clear();
                    }

                    // override target values
                    newOrder.Inv_Type = Zenlavo.Model.Flags.InvoiceType.Quote;
                    // override number
                    if (!string.IsNullOrWhiteSpace(inDocumentNumber))
                    {
                        // Only numbers of up to 9 characters are accepted: "Q12345" is used, while
                        // a 10-character number is recorded as an error; for an existing quote
                        // found by this number, the assignment repeats its own number.
                        if (inDocumentNumber.Length < 10)
                        {
                            newOrder.Inv_Num = inDocumentNumber;
                        }
                        else
                        {
                            orderResponseList.AddResult("CopyToQuote", "Error document number exceeds max length: " + inDocumentNumber);
                        }
                    }
                    // related quote
                    if (!string.IsNullOrWhiteSpace(inRelateQuoteNumber))
                    {
                        // The related quote is loaded without the extra options used for the
                        // source. Both it and the target are then marked as sub-quotes, and the
                        // related quote is saved at once.
                        Order orderRelatedQuote = Order.Get(Zenlavo.Model.Flags.OrderTypeFlag.Quote, inRelateQuoteNumber, false, false);
                        if (orderRelatedQuote != null)
                        {
                            newOrder.OrigQuoteNum = inRelateQuoteNumber;
                            newOrder.SubQuote = true;
                            orderRelatedQuote.SubQuote = true;

                            orderResponseList.AddResults(orderRelatedQuote.Save(true));
                        }
                        else
                        {
                            orderResponseList.AddResult("CopyToQuote", "Error relating to quote: " + inRelateQuoteNumber);
                        }
                    }

                    // copy lines
                    foreach (var lineNum in inLineNumbersToCopy)
                    {
                        // Requested line numbers are looked up on the source; a missing one
                        // records an error, which later prevents the save.
                        OrderLine oldLine = order.GetLine(lineNum);
                        if (oldLine != null)
                        {
                            // State flags are copied to the line only when the source is not a
                            // quote, matching the header rule above.
                            var newLine = order.Inv_Type == Zenlavo.Model.Flags.InvoiceType.Quote ? new OrderLine(newOrder, oldLine, false) : new OrderLine(newOrder, oldLine, true);
                            // Line number, line type and status are reset so the line is saved as
                            // a new, unprocessed quote line.
                            newLine.Line_Num = 0;
                            newLine.Inv_Type = "";
                            newLine.StatusFlag = Zenlavo.Model.Flags.OrderLineStatus.None;
                            newOrder.Lines.Add(newLine);
                        }
                        else
                        {
                            orderResponseList.AddResult("CopyToQuote", "Error copying line: " + lineNum);
                        }
                    }
                    //save
                    if (!orderResponseList.IsError)
                    {
                        orderResponseList.AddResults(newOrder.Save(true));
                    }
                    // generate combined like lines?
                    if (inCombineLikeLines)
                    {
                        // Groups copied lines by their concatenated style and color text and
                        // collects their sequence numbers. For example, two lines with style "S1"
                        // and color "RED" share the key "S1RED" and are combined, while a single
                        // "S2BLUE" line is left alone.
                        var linesCopied = new Dictionary<string, List<int>>();
                        foreach (var copiedLine in newOrder.Lines)
                        {
                            if (linesCopied.ContainsKey(copiedLine.Style + copiedLine.Color))
                            {
                                linesCopied[copiedLine.Style + copiedLine.Color].Add(copiedLine.SeqNum);
                            }
                            else
                            {
                                var list = new List<int>();
                                list.Add(copiedLine.SeqNum);
                                linesCopied.Add(copiedLine.Style + copiedLine.Color, list);
                            }
                        }
                        bool performReload = false;
                        foreach (var listData in linesCopied)
                        {
                            if (listData.Value.Count > 1)
                            {
                                // Only groups holding more than one line are combined; each
                                // combine's responses feed the shared list, so a failed combine
                                // also forces a rollback.
                                var result = OrderLine.Combine(listData.Value, Zenlavo.Model.Flags.OrderTypeFlag.Quote);
                                orderResponseList.AddResults(result.Item1);
                                if (!result.Item1.IsError)
                                {
                                    performReload = true;
                                }
                            }
                        }
                        if (performReload)
                        {
                            // The quote is re-read after any successful combine so that the
                            // returned order reflects the merged lines.
                            newOrder = Order.Get(Zenlavo.Model.Flags.OrderTypeFlag.Quote, newOrder.SeqNum, true, true);
                        }
                    }

                    // release lock
                    if (lockForNewQuote != null)
                    {
                        // The lock is released only when an existing quote was locked above; a
                        // newly created quote was never locked.
                        Database.DbLogon.RecordLocking.UnLock(newOrder.LockType, newOrder.LockValue1, newOrder.LockValue2, newOrder.LockValue3, true);
                    }

                    if (!orderResponseList.IsError)
                    {
                        Database.DbLogon.Commit(command);
                    }
                    else
                    {
                        Database.DbLogon.RollBack(command);
                    }
                }
            }
            // The caller receives the response list and the target quote, which is null when the
            // source could not be found.
            return new Tuple<OperationResponseList, Order>(orderResponseList, newOrder);
        }
    }
}
