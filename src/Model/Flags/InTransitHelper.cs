/*
 * Decides whether receiving an order line's stock leaves it Reserved or marks it Requested. The
 * first overload reads the stores and status from the order and line. The second returns Requested
 * only for a Reserved line that neither earlier case matched and whose inventory store is
 * configured with use Request.
 */
namespace  Zenlavo.Model.Flags {
    using Zenlavo.Model;
    using Zenlavo.Model.Composite;

    public static class InTransitHelper {
        public static InTransit ReceivingInTransit(Order order, OrderLine line, int inventoryStore) {
            return ReceivingInTransit(order.Store, order.InstallStore, line.StatusFlag, inventoryStore);
        }

        public static InTransit ReceivingInTransit(int store, int installStore, OrderLineStatus lineStatus, int inventoryStore) {
            InTransit result = InTransit.Reserved;
            //origin - store, to - installStore
            //A/R receipt (default)
            if ((lineStatus == OrderLineStatus.Reserved) && (store == installStore) && (store == inventoryStore) && (installStore == inventoryStore)) {
                result = InTransit.Reserved;
            }
            else if (((store != installStore) && (installStore == inventoryStore))) { //Transfer destination receipt (default)
                result = InTransit.Reserved;
            }
            //A/R request (default)
            else if (((lineStatus == OrderLineStatus.Reserved) && (Zenlavo.Database.DbLogon.SystemConfiguration.OrderEntry.StoreInfo.ContainsKey(inventoryStore)) && (Zenlavo.Database.DbLogon.SystemConfiguration.OrderEntry.GetStoreUse(inventoryStore).InventoryStore == UsedByInventory.Request))) {
                result = InTransit.Requested;
            }
            else {
                result = InTransit.Reserved;
            }
            return result;
        }
    }
}
