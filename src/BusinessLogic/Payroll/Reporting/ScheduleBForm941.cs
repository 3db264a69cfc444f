/*
 * Holds daily tax liabilities for the three months of one reporting quarter on Schedule B of Form
 * 941, with monthly and quarter totals.
 */
namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class ScheduleBForm941
    {
        public string EIN { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public int Year { get; set; }
        public int ReportingQuarter { get; set; }
        /// <summary>
        /// Each month array has 31 slots, enough for the longest month.
        /// </summary>
        public double[] Month1 { get; set; } = new double[31];
        public double[] Month2 { get; set; } = new double[31];
        public double[] Month3 { get; set; } = new double[31];
        public double Month1TaxLiability = 0.0;
        public double Month2TaxLiability = 0.0;
        public double Month3TaxLiability = 0.0;
        public double TotalLiability = 0.0;
    }
}
