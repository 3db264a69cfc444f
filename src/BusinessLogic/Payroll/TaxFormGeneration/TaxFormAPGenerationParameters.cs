/*
 * Builds the date range and minimum gross for generating AP tax forms. Get with a context picks
 * the tax year from today's date, spans it from the first to the last day of that year, and sets
 * the threshold by country. The parameterless Get returns bare defaults: blank dates, a threshold
 * of 0 and a tax id required.
 */
using Zenlavo.Contexts.Payroll;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
namespace Zenlavo.BusinessLogic.Payroll.TaxFormGeneration
{
    public class TaxFormAPGenerationParameters
    {
        public Date BeginDate { get; set; } = new Date();

        public Date EndDate { get; set; } = new Date();

        public bool IsTaxIdRequired { get; set; } = true;

        #region Constructors

        private TaxFormAPGenerationParameters() { }

        #endregion

        #region Public Properties

        public double Minimum1099Gross { get; set; }

        #endregion

        #region Public Methods

        public static TaxFormAPGenerationParameters Get()
        {
            return new TaxFormAPGenerationParameters();
        }

        public static TaxFormAPGenerationParameters Get(IPayrollDBContext payrollDbContext, Date todayDate)
        {
            int tax_year = DetermineTaxYear(todayDate);

            var result = new TaxFormAPGenerationParameters();

            result.BeginDate = new Date(tax_year, 1, 1);
            result.EndDate = new Date(tax_year, 12, 31);

            // The United States uses 600 and Canada 500; any other country leaves Minimum1099Gross
            // at 0.
            if (payrollDbContext.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
            {
                result.Minimum1099Gross = 600;
            }
            else if (payrollDbContext.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
            {
                result.Minimum1099Gross = 500;
            }

            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Through month 7 the forms are for the previous year, and from month 8 on for the current
        /// one: month 3 of year Y gives Y - 1, while month 9 gives Y.
        /// </summary>
        private static int DetermineTaxYear(Date todayDate)
        {
            int result;

            if (todayDate.Month <= 7)
            {
                result = todayDate.Year - 1;
            }
            else
            {
                result = todayDate.Year;
            }

            return result;
        }

        #endregion
    }
}
