/*
 * A percentage tax rate tied to a PersonnelSeqNum, with employee and employer rates and limits, a
 * maximum deduction, and lock flags. Unlike IDeductions, GrossToUse is typed as PayrollGrossToUse
 * instead of a string, and no Save or Delete methods are declared. SeqNum and the audit fields are
 * get-only.
 */
using Zenlavo.Model.Flags;


namespace Zenlavo.Model.Interfaces
{
    public interface IPercentageTaxRates
    {
        int SeqNum { get; }

        int PersonnelSeqNum { get; set; }

        string Type { get; set; }

        string Description { get; set; }

        string AccountCode { get; set; }

        short SubAccountCode { get; set; }

        string PayCycle { get; set; }

        PayrollGrossToUse GrossToUse { get; set; }

        double Rate { get; set; }

        double Limit { get; set; }

        double EmployerRate { get; set; }

        double EmployerLimit { get; set; }

        double MaxDeduction { get; set; }

        bool LockMaxDeduction { get; set; }

        bool LockDeducted { get; set; }

        string TaxState { get; set; }

        PayrollExemptions Exemptions { get; set; }

        string StateExempt { get; set; }

        bool Perpetual { get; set; }

        string InsertedBy { get; }

        System.DateTime? InsertedDateTime { get; }

        string LastChangedBy { get; }

        System.DateTime? LastChangedDateTime { get; }
    }
}
