/*
 * Holds the values for one quarterly Form 941: employer identity and address, optional foreign
 * address fields, the reporting quarter, the line amounts as Box fields, and the deposit schedule
 * with its monthly liabilities. The class only stores values and computes no box from another, so
 * callers must fill totals consistently.
 */
namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class Quarterly941
    {
        public string EIN { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string TradeName { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string State { get; set; } = string.Empty;
        public string Zip { get; set; } = string.Empty;
        public string ForeignCountryName { get; set; } = string.Empty;
        public string ForeignCountryProvince { get; set; } = string.Empty;
        public string ForeignCountryPostal { get; set; } = string.Empty;
        /// <summary>
        /// An int with no range check, so any value, including 0, is accepted.
        /// </summary>
        public int ReportingQuarter { get; set; }
        /// <summary>
        /// Box1 is the only whole-number box; every other box holds a double amount.
        /// </summary>
        public int Box1 { get; set; }
        public double Box2 { get; set; }
        public double Box3 { get; set; }
        public double Box5aColumn1 { get; set; }
        public double Box5aColumn2 { get; set; }

        public double Box5cColumn1 { get; set; }

        public double Box5cColumn2 { get; set; }

        public double Box5dColumn1 { get; set; }

        public double Box5dColumn2 { get; set; }

        public double Box5e { get; set; }

        public double Box5f { get; set; }
        public double Box6 { get; set; }
        public double Box7 { get; set; }
        public double Box8 { get; set; }
        public double Box9 { get; set; }
        public double Box10 { get; set; }
        public double Box11 { get; set; }
        public double Box11g { get; set; }
        public double Box12 { get; set; }
        public double Box13 { get; set; }
        public double Box14 { get; set; }
        public double Box15 { get; set; }
        public bool IsApplyingToNextReturn { get; set; }
        public bool IsLine12LessThan2500 { get; set; }
        public bool IsMonthlyScheduleDepositor { get; set; }
        /// <summary>
        /// TotalLiability is stored separately and is not summed from the three monthly figures in
        /// this class.
        /// </summary>
        public double TaxLiabilityMonth1 { get; set; }
        public double TaxLiabilityMonth2 { get; set; }
        public double TaxLiabilityMonth3 { get; set; }
        public double TotalLiability { get; set; }
        public bool IsSemiweeklyScheduleDepositor { get; set; }
    }
}
