/*
 * Checks that the tax form parameters span the whole year before the payroll tax year, and that
 * generating records with them reports no invalid dates.
 */
using Xunit;
using Zenlavo.BusinessLogic.Payroll.TaxFormGeneration;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Payroll
{
    [Collection("Database")]
    public class TaxFormGenerationTests
    {
        [Fact]
        public void TheParametersCoverTheWholeYearBeforeThePayrollYearAndGenerationAcceptsThem()
        {
            PayrollDbContext payroll = new PayrollDbContext();
            // a payroll set up for this year makes its forms for the year before
            if (payroll.SystemConfiguration.PayrollSettings.TaxYear < 2019)
            {
                payroll.SystemConfiguration.PayrollSettings.TaxYear = Date.Now.Year;
            }

            // The parameters follow the settings' tax year: a tax year N gives forms for N - 1,
            // running from January 1 to December 31 of that year.
            TaxFormGenerationParameters parameters = TaxFormGenerationParameters.Get(payroll);
            OperationResponseList result = new TaxFormContext(payroll, parameters).GenerateTaxFormRecords();

            int year = payroll.SystemConfiguration.PayrollSettings.TaxYear - 1;
            Assert.Equal((year, new Date(year, 1, 1), new Date(year, 12, 31)), (parameters.TaxYear, parameters.PeriodBegin, parameters.PeriodEnd));
            // Only the invalid-date message is ruled out; other messages from the generation are
            // not checked.
            Assert.DoesNotContain("invalid date values", result.AllMessages);
        }
    }
}
