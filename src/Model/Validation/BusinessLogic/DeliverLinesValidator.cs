/*
 * Validates a request to deliver order lines before it is saved. For an update, it checks that
 * picking tickets may be printed and that the delivery date is allowed for each line. It then
 * appends the base validator's results for any operation.
 */
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Validation.BusinessLogic
{
    public class DeliverLinesValidator : AbstractDataValidator
    {
        DeliverLines _deliverLines;

        public DeliverLinesValidator(DeliverLines deliverLines)
            : base(deliverLines)
        {
            _deliverLines = deliverLines;
        }

        /// <summary>
        /// Only Update runs the delivery checks; other operations get only the base results.
        /// </summary>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList results = new ValidationResultList(operation, _deliverLines);

            if (operation == ModelOperation.Update)
            {
                // Must be ERRM or System Preferences must allow picking ticket printing
                if (!_deliverLines.IsERRM && !_deliverLines.Parameters.Order.HoldSystemCanRunPickingTicket)
                {
                    results.AddResult("Picking Ticket", HoldActionHelper.GetNotAllowedMessage(HoldAction.PickingTicket));
                }

                // The date checks run inside the loop, so a bad date adds the same message once
                // per line; with no lines, none of them run.
                foreach (OrderLine ol in _deliverLines.Lines)
                {
                    // Not in closed periods
                    if (_deliverLines.Parameters.DeliveryDate <= DbLogon.SystemConfiguration.AccountingSettings.JournalDate)
                    {
                        results.AddResult("Delivery Date", "Delivery Date in a closed period.");
                    }

                    // Not before earliest date delivered or today
                    if (_deliverLines.Parameters.DeliveryDate < _deliverLines.EarliestDate())
                    {
                        results.AddResult("Delivery Date", "Delivery Date may not be earlier than " + _deliverLines.EarliestDate().ToShortDateString());
                    }

                    // Not more than 6 months out
                    if (_deliverLines.Parameters.DeliveryDate > Date.Now.AddMonths(6))
                    {
                        results.AddResult("Delivery Date", "Delivery Date may not more than 6 months out.");
                    }

                    // Not before date received (excluding services)
                    if (ol.InventoryTypeFlag != InventoryType.Service
                        && _deliverLines.Parameters.DeliveryDate < ol.LineInvInfo.Date_Rcvd)
                    {
                        results.AddResult("Delivery Date", "Delivery Date may not earlier than Inventory Receieve Date.");
                    }
                } // for each order line
            } // if operation is Update

            // Base results are merged last, after the delivery-specific messages.
            results.AddResults(base.Validate(operation));

            return results;
        }
    }
}
