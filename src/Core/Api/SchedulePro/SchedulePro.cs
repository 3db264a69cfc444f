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
        // The work ticket's older name; declared first so that ToString gives WorkTicket.
        AcuTrac = 0,
        WorkTicket = AcuTrac,
        WorkOrder,
        Both,
    }

    public enum InstallerTypes
    {
        Installer,
        Subcontractor,
    }
}
