/*
 * Checks an order line before Insert, Update or Save. It requires a product code and a non-zero
 * width for roll stock. When the line's status moves into an assignment status outside receiving,
 * it requires the roll or item number and the item sequence number that the assignment needs. It
 * also blocks cutting on-order inventory, blocks assigning on-order inventory unless the inventory
 * settings allow it, and blocks inserting lines on an order or web order whose hold system forbids
 * new lines. Base results follow.
 */
using System;
using Zenlavo.Model.Composite;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System.Data.SqlClient;
using Zenlavo.BusinessLogic.OrderEntry;

namespace Zenlavo.Model.Validation.Composite
{
    public class OrderLineValidator : AbstractDataValidator
    {
        private OrderLine _orderLine;
        
        public OrderLineValidator(OrderLine orderLine) : 
            base(orderLine)
        {
            this._orderLine = orderLine;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _orderLine);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // BackingFieldStatus is the status before this change, so comparing it with
                // StatusFlag tells whether the status is moving. The three status rules below fire
                // only when it is moving, the old status is not Billing and the line is not in
                // receiving.
                OrderLineStatus backingLineStatus = _orderLine.BackingFieldStatus;

                if (string.IsNullOrWhiteSpace(_orderLine.Pr_Code))
                {
                    validationResults.AddResult("Pr_Code", "Product code cannot be blank");
                }

                if (_orderLine.InventoryTypeFlag == InventoryType.Roll && _orderLine.Width == 0)
                {
                    validationResults.AddResult("Width", "Roll width cannot be zero");
                }

                if (!_orderLine.InReceiving && backingLineStatus != OrderLineStatus.Billing && backingLineStatus != _orderLine.StatusFlag &&
                    _orderLine.StatusFlag == OrderLineStatus.Cut && _orderLine.LineInvInfo != null && _orderLine.LineInvInfo.IsOnOrder)
                {
                    validationResults.AddResult("Status", "Cannot cut on order inventory");
                }

                if (!_orderLine.InReceiving && backingLineStatus != OrderLineStatus.Billing && backingLineStatus != _orderLine.StatusFlag &&
                    (_orderLine.StatusFlag == OrderLineStatus.Cut || _orderLine.StatusFlag == OrderLineStatus.Reserved ||
                    _orderLine.StatusFlag == OrderLineStatus.OnOrder || _orderLine.StatusFlag == OrderLineStatus.Staged ||
                    _orderLine.StatusFlag == OrderLineStatus.Delivered))
                {
                    // Roll and item lines need Roll_Item_Num. Only when that is present does an
                    // item line go on to need a non-zero ItemSeqNum, so one line gets at most one
                    // of these two results.
                    if ((_orderLine.InventoryTypeFlag == InventoryType.Roll || _orderLine.InventoryTypeFlag == InventoryType.Item) && 
                        (string.IsNullOrWhiteSpace(_orderLine.Roll_Item_Num)))
                    {
                        validationResults.AddResult("Roll_Item_Num", "Assignment requires " + (_orderLine.InventoryTypeFlag == Zenlavo.Model.Flags.InventoryType.Roll ? "Roll" : "Item") + " Number");
                    }
                    else if(_orderLine.InventoryTypeFlag == InventoryType.Item && _orderLine.ItemSeqNum==0)
                    {
                        validationResults.AddResult("ItemSeqNum", "Assignment requires Item Sequence Number");
                    }
                }

                if (!_orderLine.InReceiving && backingLineStatus != Zenlavo.Model.Flags.OrderLineStatus.Billing && backingLineStatus != _orderLine.StatusFlag &&
                    _orderLine.StatusFlag == OrderLineStatus.OnOrder && !DbLogon.SystemConfiguration.InventorySettings.AllowAssignOfOnOrderInventory)
                {
                    validationResults.AddResult("Status", "Cannot assign on order inventory");
                }

                // The hold check applies only on Insert, so updating or saving an existing line on
                // a held order is not blocked here.
                if (_orderLine.OwningOrder.IsOrder || _orderLine.OwningOrder.IsWebOrder)
                {
                    if (operation == ModelOperation.Insert)
                    {
                        if (!_orderLine.OwningOrder.HoldSystemCanAddLines)
                        {
                           validationResults.AddResult("OnHold", HoldActionHelper.GetNotAllowedMessage(HoldAction.Lines));
                        }
                    }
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
