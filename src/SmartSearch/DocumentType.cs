namespace Zenlavo.SmartSearch
{
    /// <summary>
    /// Unknown is first, so it is the default (0) for a document whose kind is not set.
    /// </summary>
    public enum DocumentType
    {
        // No document type (no index of its own); declared first so that ToString gives Unknown.
        None = 0,
        Unknown = None,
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
