/*
 * Describes a miscellaneous deduction much like IEarnings does, with an amount, account codes, a
 * store and exemptions, plus a DeductionSeqNum and a StateExempt string.
 */
using Zenlavo.Model.Flags;


namespace Zenlavo.Model.Interfaces
{
    public interface IMiscDeduction
    {
        int DeductionSeqNum { get; set; }

        double Amount { get; set; }

        string Description { get; set; }

        string AccountCode { get; set; }

        short SubAccountCode { get; set; }

        MiscDeductionType Type { get; set; }

        PayrollExemptions Exemptions { get; set; }

        int Store { get; set; }

        string StateExempt { get; set; }
    }
}
