/*
 * Work-time states stored as int, from Off (0) to ReconcileBreak (8).
 */
namespace Zenlavo.Core.Api.SchedulePro.InstallerPro.WorkTime
{
    public enum JobTimeType : int
    {
        Off,
        WorkDay,
        Lunch,
        Break,
        OffLunch,
        OffBreak,
        Reconcile,
        ReconcileLunch,
        ReconcileBreak
    }
}
