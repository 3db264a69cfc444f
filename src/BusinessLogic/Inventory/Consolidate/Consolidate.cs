/*
 * Inventory consolidation enums: the remark kind for a history entry, and whether an inventory
 * record is the source or the destination.
 */
namespace Zenlavo.BusinessLogic.Inventory.Consolidate
{
    public enum HistoryRemarksConsolidate
    {
        ConsolidateTo,
        ConsolidateToAverage,
        ConsolidateFrom,
        ConsolidateFromAverage,

        Adjustment,
        NewAverage,
    }

    public enum InventoryRecordType
    {
        Source,
        Destination,
    }
}
