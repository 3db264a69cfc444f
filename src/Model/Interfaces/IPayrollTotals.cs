using System.Linq;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Interfaces
{
    /// <summary>
    /// This Interface represents a collection of payroll totals
    /// </summary>
    public interface IPayrollTotals
    {
        /// <summary>
        /// Personnel SeqNum
        /// </summary>
        int PersonnelSeqNum { get; set; }

        /// <summary>
        /// Employee's Gross Earnings
        /// </summary>
        double GrossEarnings { get; set; }

        /// <summary>
        /// Federal Withholding taxes
        /// </summary>
        double FederalWithholdingTax { get; set; }

        /// <summary>
        /// State Withholding tax
        /// </summary>
        CalculatedPayrollTax[] StateWithholdingTax { get; set; }

        /// <summary>
        /// Local Withheld tax amount
        /// </summary>
        double LocalWithheldTax { get; set; }

        /// <summary>
        /// An array of taxes resulting from this payroll period's tax rates
        /// </summary>
        CalculatedPayrollTax[] PercentageTaxRates { get; set; }

        /// <summary>
        /// Collection of Miscellaneous deductions
        /// </summary>
        double TotalDeductions { get; set; }

        /// <summary>
        /// Employee's net Earnings
        /// </summary>
        double NetEarnings { get; set; }

        /// <summary>
        /// Total state withheld tax
        /// </summary>
        double TotalStateWithheldTax { get; set; }
    }
}
