/*
 * Profit-percentage bases for commission schedules, valued 1 to 4 after Unknown (0).
 */
namespace Zenlavo.Model.Flags {
    public enum CommissionScheduleBasePercentType {
        Unknown,
        ProfitOverInvoiceTotalMinusTaxCharged,
        ProfitOverMaterialOnly,
        ProfitOverInstallationCost,
        MaterialProfitOverMaterialTotal,
    }
}
