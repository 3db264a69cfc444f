/*
 * Holds payroll amounts tied to a personnel sequence number, with every money total starting at
 * zero and two fixed-size arrays for state and percentage taxes.
 */
namespace Zenlavo.Model.Common
{
    public class PayrollTotals : Zenlavo.Model.Interfaces.IPayrollTotals
    {
        public PayrollTotals()
        {
            PersonnelSeqNum = 0;
            GrossEarnings = 0.0;
            FederalWithholdingTax = 0.0;
            // Both tax arrays get a length of ten, and the constructor fills none of their slots.
            StateWithholdingTax = new CalculatedPayrollTax[10];
            TotalStateWithheldTax = 0.0;
            LocalWithheldTax = 0.0;
            PercentageTaxRates = new CalculatedPayrollTax[10];
            TotalDeductions = 0.0;
            NetEarnings = 0.0;
        }

        public int PersonnelSeqNum { get; set; }
        public double GrossEarnings { get; set; }
        public double FederalWithholdingTax { get; set; }
        public CalculatedPayrollTax[] StateWithholdingTax { get; set; }
        /// <summary>
        /// This total is stored apart from StateWithholdingTax, and nothing here sums that array
        /// into it.
        /// </summary>
        public double TotalStateWithheldTax { get; set; }
        public double LocalWithheldTax { get; set; }
        public CalculatedPayrollTax[] PercentageTaxRates { get; set; }
        public double TotalDeductions { get; set; }
        public double NetEarnings { get; set; }
    }
}
