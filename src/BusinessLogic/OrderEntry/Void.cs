/*
 * Voids an original invoice inside one transaction. VoidOrder loads the header and validates the
 * order for a void. It then zeroes the totals, stamps the dates with the current date, marks the
 * customer name, deletes the lines and change orders, voids the overages and saves the order. Any
 * error response or exception rolls back every change; otherwise the transaction commits. The
 * returned result carries the responses and the order, which is null when the invoice was not
 * found.
 */
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public class Void
    {
        /// <summary>
        /// Performs the Void of an Order.
        /// 
        /// If the order or any component is locked, returns error.
        /// Order may revert to Quote.
        /// 
        /// This method transforms Quote-Orders into Quotes. Use CopyToQuote to copy orders.
        /// </summary>
        public static OperationResults<Order> VoidOrder(string invoiceNumber)
        {
            OperationResponseList orderResultsList = new OperationResponseList(ModelOperation.Void, false, null);
            // Only the original-invoice record for this number is looked up; when none is found,
            // the transaction is skipped and an error is reported.
            Header hdr = Header.Get(invoiceNumber, InvoiceType.OriginalInvoice);
            Order order = null;
            if (hdr != null)
            {
                bool isVoidable = true;
                order = new Order(hdr, false, false);
                using (var command = Database.DbLogon.SqlCommand)
                {
                    // Line deletes, the header save, change-order deletes, overage saves and the
                    // final order save all belong to this transaction.
                    Database.DbLogon.BeginTransation(command);
                    try
                    {
                        if (order != null)
                        {
                            // note we do not verify state because voids should be performed regardless of the source invoice status

                            var validationResults = order.GetDataValidator().Validate(ModelOperation.Void);
                            if (!validationResults.IsError)
                            {
                                // void order                        
                                order.Header.Voided = true;
                                // The delivery, print, aging, closed and paid dates are all set to
                                // the current date in one chained assignment.
                                order.Del_Date = order.InvPrtDate = order.AgeFrom = order.Closed = order.Date_Paid = Date.Now;
                                order.Mat_Only = 0;
                                order.Labor = 0.00;
                                order.MiscCharge = 0.00;
                                order.CC_Tax = 0.00;
                                order.Inv_Total = 0.00;
                                order.Grand_Inv_Total = 0.00;
                                order.Disc_Rate = 0.00;
                                order.Tot_FC_Charge = 0.00;
                                order.FC_Current = 0.00;
                                order.Tot_Pay = 0.00;
                                order.Balance = 0.00;

                                string append = "**VOID**";
                                // The name is cut or padded to exactly 22 characters before the
                                // 8-character marker is added, giving 30 characters; for example,
                                // "Smith" becomes "Smith" followed by 17 spaces and "**VOID**".
                                if (order.Cust_Name.Length > 22)
                                {
                                    order.Cust_Name = order.Cust_Name.Substring(0, (22)) + append;
                                }
                                else
                                {
                                    order.Cust_Name = order.Cust_Name.PadRight(22) + append;
                                }

                                if (isVoidable)
                                {
                                    order.Header.Voided = true;

                                    foreach (OrderLine line in order.Lines)
                                    {
                                        // Each line is deleted separately; the in-memory list is
                                        // cleared only when no error has been recorded so far.
                                        orderResultsList.AddResults(line.Delete(true));
                                    }

                                    if (!orderResultsList.IsError)
                                    {
                                        order.Lines.Clear();
                                    }

                                    // The header is saved after the line deletes, and change
                                    // orders and overages are handled only if nothing has failed
                                    // yet.
                                    orderResultsList.AddResults(hdr.Save(true));

                                    if (!orderResultsList.IsError)
                                    {
                                        foreach (Header hco in order.ChangeOrders)
                                        {
                                            // Change orders are deleted outright, while the
                                            // overages below are kept but marked voided.
                                            orderResultsList.AddResults(hco.Delete(true));
                                        }

                                        foreach (Header hover in order.Overages)
                                        {
                                            if (hover.Cust_Name.Length > 22)
                                            {
                                                hover.Cust_Name = order.Cust_Name.Substring(0, (22)) + append;
                                            }
                                            else
                                            {
                                                hover.Cust_Name = order.Cust_Name.PadRight(22) + append;
                                            }
                                            hover.Voided = true;
                                            // Each overage gets the current date as its delivery
                                            // date and is saved on its own.
                                            hover.Del_Date = new Date(DateTime.Now);
                                            orderResultsList.AddResults(hover.Save(true));
                                        }
                                    }
                                }
                                else
                                {
                                    orderResultsList.Validation = validationResults;
                                    orderResultsList.AddResult("Order", "Cannot void. Order is not voidable");
                                }
                            }
                            else
                            {
                                orderResultsList.AddResult("Order", "Cannot void. Order was null");
                            }

                            // These dates and zero totals are set again, and the order is saved,
                            // even when validation reported an error; that error still causes a
                            // rollback in the finally block.
                            order.Inv_Date = new Date(DateTime.Now);
                            order.Del_Date = new Date(DateTime.Now);
                            order.Closed = new Date(DateTime.Now);
                            order.AgeFrom = new Date(DateTime.Now);
                            order.Balance = 0.00;
                            order.Grand_Inv_Total = 0.00;
                            order.Inv_Total = 0.00;
                            order.Date_Paid = new Date(DateTime.Now);
                            order.InvPrtDate = new Date(DateTime.Now);

                            foreach (var orderLine in order.Lines)
                            {
                                // Lines still in the list, which happens when a delete failed, are
                                // reset to no status before the save.
                                orderLine.StatusFlag = Zenlavo.Model.Flags.OrderLineStatus.None;
                            }

                            // "void" order
                            orderResultsList.AddResults(order.Save(false));
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        // An exception is recorded as an error response, so the finally block
                        // rolls back instead of committing.
                        orderResultsList.AddResult("Order", ex);
                    }
                    finally
                    {
                        if (!orderResultsList.IsError)
                        {
                            Database.DbLogon.Commit(command);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                }
            }
            else
            {
                orderResultsList.AddResult("Order", "Could not find order to void");
            }
            return new OperationResults<Order>(orderResultsList, order);
        }
    }
}
