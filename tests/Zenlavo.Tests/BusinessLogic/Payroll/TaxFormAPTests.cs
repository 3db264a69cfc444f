/*
 * Checks that generating 1099 tax forms for a year picks up a paid payable of that year. A new
 * supplier gets one payable of 800 paid in July 2026. After generation for the whole of 2026, that
 * supplier has exactly one form, with a gross of 800.
 */
using System;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Payroll
{
    [Collection("Database")]
    public class TaxFormAPTests
    {
        /// <summary>In the United States a payable counts for the year its Date_Paid begins with (yyyy compared with the year as a number).</summary>
        [Fact]
        public void APaidPayableOfTheYearGivesItsSupplierA1099Form()
        {
            Assert.Equal(Country.UnitedStates, DbLogon.SystemConfiguration.CommonSettings.CountryCode);
            // A random eight-character suffix keeps the supplier, and the invoice number built
            // from its first four characters, apart from rows of earlier runs.
            string supplier = "SUB " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            TestData.Supplier(supplier);
            Assert.False(new ActsPay
            {
                Supplier = supplier, Inv_Num = "1099-" + supplier.Substring(4, 4), Inv_Date = new Date(2026, 6, 1), Due_Date = new Date(2026, 7, 1),
                Discountable = 800, Inv_Tot = 800, Date_Paid = new Date(2026, 7, 1)
            }.Save(true).IsError);

            Assert.False(TaxFormAP.Generate(new GenerateTaxFormAPFind { BeginDate = new Date(2026, 1, 1), EndDate = new Date(2026, 12, 31) }).IsError);
            Assert.Equal(800.0, Assert.Single(TaxFormAP.GetAll(), f => f.Supplier == supplier).Gross);
        }
    }
}
