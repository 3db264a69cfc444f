/*
 * Creates and removes customer pickup records for order lines, and does nothing unless the
 * customer pickup setting is on. CreatePickUp writes one pickup header for the first line's order
 * and one detail per line. RemovePickUp deletes the line from each open pickup header of its
 * invoice that contains it. Both return the responses of their saves or deletes.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public static class ProcessPickupRecords
    {
        /// <summary>
        /// Create pickup headers.
        /// NOTE: This function does not perform any checks to see that the header is new.
        /// </summary>
        public static Model.OperationResponseList CreatePickUp(List<Model.Composite.OrderLine> lines)
        {
            Model.OperationResponseList results = new Model.OperationResponseList(Model.ModelOperation.Insert, false, "ProcessPickupRecords");
            // An empty line list or a disabled pickup setting returns an empty response list, and
            // no records are written.
            if (Database.DbLogon.SystemConfiguration.OrderEntry.UseCustomerPickup && lines.Count != 0)
            {
                Model.Common.CustomerPickUpHeader header = new Model.Common.CustomerPickUpHeader();
                // The header is tied to the first line's owning order, so every line passed in is
                // treated as belonging to that order.
                header.HeaderSeqNum = lines[0].OwningOrder.SeqNum;
                header.PickupSignature = "";
                results.AddResults(header.Save(false));
                if (!results.IsError)
                {
                    foreach (var line in lines)
                    {
                        Model.Common.CustomerPickUpDetail detail = new Model.Common.CustomerPickUpDetail();
                        // Each detail points at the header's SeqNum, which is read only after the
                        // header save succeeded.
                        detail.PickupHeaderSeqNum = header.SeqNum;
                        detail.Qty = line.Qty;
                        detail.Line_Num = line.Line_Num;
                        detail.Style = line.Style;
                        detail.Color = line.Color;
                        detail.Roll_Num = line.Roll_Item_Num;
                        detail.ItemSeqNum = line.ItemSeqNum;
                        // Roll-inventory products are always recorded in "SY"; other products keep
                        // the line's own units.
                        detail.Units = Model.Common.ProdCode.InvType(line.Pr_Code) == Model.Flags.InventoryType.Roll ? detail.Units = "SY" : line.Units;
                        results.AddResults(detail.Save(false));
                        if (results.IsError)
                        {
                            // Stops at the first failed detail; the header and any details saved
                            // before it are not removed here.
                            break;
                        }
                    }
                }
            }
            return results;
        }

        public static Model.OperationResponseList RemovePickUp(Model.Composite.OrderLine line)
        {
            Model.OperationResponseList results = new Model.OperationResponseList(Model.ModelOperation.Delete, false, "ProcessPickupRecords");
            if (Database.DbLogon.SystemConfiguration.OrderEntry.UseCustomerPickup && line != null)
            {
                var pickupHeaders = Zenlavo.BusinessLogic.Pickup.CustomerPickup.GetOpen(line.Inv_Num);
                foreach (var pickupHeader in pickupHeaders)
                {
                    // Every open pickup header that holds the line number has that line deleted,
                    // so one call can remove it from more than one header.
                    if (pickupHeader.HasLine(line.Line_Num))
                    {
                        results.AddResults(pickupHeader.DeleteLine(line.Line_Num));
                    }
                }
            }
            return results;
        }

    }
}
