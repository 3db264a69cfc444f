/*
 * One earnings line with an amount, account codes, a type, a store, exemptions and a state.
 * HasHourlyEarningsType is get-only, so the implementer derives it.
 */
using Zenlavo.Model.Flags;


namespace Zenlavo.Model.Interfaces
{
    public interface IEarnings
    {
        double Amount { get; set; }

        string Description { get; set; }

        string AccountCode { get; set; }

        short SubAccountCode { get; set; }

        EarningsType Type { get; set; }

        int Store { get; set; }

        PayrollExemptions Exemptions { get; set; }

        string State { get; set; }
        bool HasHourlyEarningsType { get; }
    }
}
