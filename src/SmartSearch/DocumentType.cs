namespace Zenlavo.SmartSearch
{
    /// <summary>
    /// Unknown is first, so it is the default (0) for a document whose kind is not set.
    /// </summary>
    public enum DocumentType
    {
        Unknown,
        Header,
        Quote,
        Estimate,
        Customer,
        Product,
        ActsPay,
        CutMachine,
        ECInvoice,
        ItemInventory,
        RollInventory,
        Journal,
        PurchaseOrder,
        Supplier
    }
}
