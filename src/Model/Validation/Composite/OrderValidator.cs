/*
 * Validates an order in three stages. A Void operation checks whether the order may be voided at
 * all. For any other operation on an order or web order that is already billed, booked or job
 * costed, each line is checked so that lines cannot be added, re-totaled or deleted in ways those
 * states forbid. Separately, Insert, Update and Save of an order or web order are refused when the
 * hold system does not allow adding. Base results are appended last.
 */
using System;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Database;
using Zenlavo.Utility;
using System.Data.SqlClient;
using Zenlavo.BusinessLogic.OrderEntry;

namespace Zenlavo.Model.Validation.Composite
{
    public class OrderValidator : AbstractDataValidator
    {
        private Order _order;
        public OrderValidator(Order order) : base(order)
        {
            this._order = order;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _order);
            
            if(operation == ModelOperation.Void)
            {

                // An already voided order is reported but still runs through the type checks
                // below, so it can collect two results.
                if(_order.Voided)
                    validationResults.AddResult("Order", "Is already voided");

                // Credit memos, add-ons, claims and web orders are refused outright. Only an open
                // order that is neither booked nor billed and has no receipts or providers reaches
                // the line check; any other order gets the billed-or-booked result.
                if(_order.IsCreditMemo)
                    validationResults.AddResult("Order", "Cannot void a credit memo");
                else if(_order.IsAddOn)
                    validationResults.AddResult("Order", "Cannot void an add on");
                else if(_order.IsClaim)
                    validationResults.AddResult("Order", "Cannot void a claim");
                else if(_order.IsWebOrder)
                    validationResults.AddResult("Order", "Cannot void a web order");
                else if (string.Equals(_order.BillingStatus, "Open") && !_order.IsBooked && !_order.IsBilled && _order.Receipts.Count<1 && _order.Providers.Count<1)
				{
				    foreach(OrderLine line in _order.Lines)
				    {
                        // On an ERRM order, a line not in transit whose delivery ticket date is
                        // after the accounting journal date blocks voiding. The first such line
                        // ends the loop.
                        if (line.InTransit != InTransit.InTransit && _order.ERRM && line.DelTktDate > DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                        {
                             validationResults.AddResult("Order", "Order cannot be voided");
                             break;
                        }
				    }
				}
                else
                {
                    validationResults.AddResult("Order", "Order is billed, booked, contains a provider or a receipt");
                }
            }
            else if (_order.IsOrder || _order.IsWebOrder)
            {
                if (_order.IsBilled || _order.IsBooked || _order.IsJobCosted)
                {
                    // Totals are computed once, before the line loop, and only the tax status and
                    // the tax-method flag are read from them.
                    OrderTotaler orderTotaler = new OrderTotaler(_order);
                    TotalInfo totalInfo = orderTotaler.Total();

                    foreach (OrderLine orderLine in _order.Lines)
                    {
                        if (orderLine.IsInsert)
                        {
                            // For a new line on an ERRM order, booking forbids it outright. On a
                            // billed but unbooked order the line must be zero revenue, and it must
                            // not switch sales tax to use tax unless the order is exempt or
                            // resale. On a non-ERRM order, a new line is blocked only when the
                            // order is job costed.
                            if (_order.ERRM)
                            {
                                if (_order.IsBooked)
                                {
                                    // Line-level results carry the offending line in their Data
                                    // under the OrderLine key, so each result identifies which
                                    // line failed.
                                    validationResults.AddResult("OrderLine", "Cannot add line to order.  Order is booked.").Data.Add("OrderLine", orderLine);
                                }
                                else if (_order.IsBilled && !_order.IsBooked)
                                {
                                    if (!orderLine.IsZeroRevenueLine)
                                    {
                                        validationResults.AddResult("OrderLine", "Cannot add line to order.  Non zero revenue line.").Data.Add("OrderLine", orderLine);
                                    }

                                    if (totalInfo.TaxStatus != TaxStatus.Exempt && totalInfo.TaxStatus != TaxStatus.Resale && totalInfo.TaxMethodChangedSalesToUseTax)
                                    {
                                        validationResults.AddResult("TaxMethod", "Cannot add line to order.  Order tax method would change");
                                    }
                                }
                            }
                            else if (_order.IsJobCosted)
                            {
                                validationResults.AddResult("OrderLine", "Cannot add line to order.  Order is job costed.").Data.Add("OrderLine", orderLine);
                            }
                        }
                        else if (orderLine.ExistsInDatabase && !orderLine.DeleteLine)
                        {
                            // A stored line's Line_Tot is compared with its backing value, with 0
                            // passed as the default. Any difference, even 0.01, is refused.
                            if (orderLine.GetBackingFieldValue<double>("Line_Tot", 0d) != orderLine.Line_Tot)
                            {
                                validationResults.AddResult("OrderLine", "Cannot update line.  Total changed.").Data.Add("OrderLine", orderLine);
                            }
                        }
                        else if (orderLine.DeleteLine)
                        {
                            validationResults.AddResult("OrderLine", "Cannot delete lines.  Order is booked / billed / job costed.").Data.Add("OrderLine", orderLine);
                        }
                    }
                }
            }

            if(Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // This check runs for every Insert, Update or Save of an order or web order,
                // whether or not it is billed or booked.
                if ((_order.IsOrder || _order.IsWebOrder) && !_order.HoldSystemCanAdd)
                {
                    validationResults.AddResult("OnHold", HoldActionHelper.GetNotAllowedMessage(HoldAction.Orders));
                }
				
            }
            else
            {
            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
