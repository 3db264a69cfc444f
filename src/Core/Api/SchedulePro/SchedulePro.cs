namespace Zenlavo.Core.Api.SchedulePro
{
    /// <summary>
    /// Provider is 0, so the default is Provider, not None.
    /// </summary>
    public enum CrewSupplierProvider
    {
        Provider,
        Supplier,
        None,
    }

    public enum InstallerNotes
    {
        WorkTicket,
        WorkOrder,
        Both,
    }

    public enum InstallerTypes
    {
        Installer,
        Subcontractor,
    }
}
