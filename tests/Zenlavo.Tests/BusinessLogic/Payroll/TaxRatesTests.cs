/*
 * Checks that the federal rate chosen for a head-of-household employee is the one in force from
 * January 1 of this year. The one saved for January 1 of next year under the same code must not be
 * chosen.
 */
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Payroll
{
    [Collection("Database")]
    public class TaxRatesTests
    {
        [Fact]
        public void AnEmployeeIsTaxedAtTheRateInForceNotOneDatedLater()
        {
            Date thisYear = new Date(Date.Now.Year, 1, 1);
            Saved.Check(new TaxRates { Subst_Code = "FDH", Description = "HEAD OF HOUSE", EffectiveDate = thisYear, CountryCode = (byte)Country.UnitedStates }.Save());
            Saved.Check(new TaxRates { Subst_Code = "FDH", Description = "HEAD OF HOUSE NEXT", EffectiveDate = new Date(Date.Now.Year + 1, 1, 1), CountryCode = (byte)Country.UnitedStates }.Save());
            // Only the marital status of the employee from Employee.Get is set, and it is what
            // leads to the FDH rates saved above.
            Employee employee = Employee.Get();
            employee.Marital = Marital.HeadOfHouse;

            TaxRates rate = TaxRates.GetFederalTaxRate(Country.UnitedStates, employee);

            Assert.Equal(("HEAD OF HOUSE", thisYear), (rate.Description, rate.EffectiveDate));
        }
    }
}
