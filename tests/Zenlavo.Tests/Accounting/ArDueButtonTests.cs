/*
 * Tests the delivered-invoices-with-balance query behind the AR due view. Each test saves one
 * delivered invoice for a unique customer and checks which age column its balance lands in. The
 * customer is stored as "LAST, ANN" and found by last and first name separately.
 */
using System;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find.AR;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class ArDueButtonTests
    {
        [Fact]
        public void ADeliveredInvoiceWithABalanceIsListedInItsAgeBucket()
        {
            TestData.Store(1);
            string customer = "DUE" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Header invoice = new Header
            {
                Inv_Num = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), Inv_Type = "", Cust_Name = customer + ", ANN", Store = 1,
                Inv_Date = Date.Now.AddDays(-15), Del_Date = Date.Now.AddDays(-10), AgeFrom = Date.Now.AddDays(-10),
                Grand_Inv_Total = 100.25, Inv_Total = 100.25, Balance = 100.25, ERRM = true
            };
            Assert.False(invoice.Save(true).IsError);

            // Assert.Single also checks that the unique name matches exactly one row.
            ArDueButton row = Assert.Single(ArDueButton.Query(new ArDueButtonFilter
            {
                ReportType = ArReportType.DeliveredInvoicesWithBalance, CustomerLastName = customer, CustomerFirstName = "ANN"
            }));
            // Delivered ten days ago with AgeFrom on the same date, the whole 100.25 is expected
            // in Current.
            Assert.Equal((invoice.Inv_Num, 100.25, 100.25, 0.0, 0.0), (row.InvoiceNumber, row.Balance, row.Current, row.Over31, row.Over91));
        }

        [Fact]
        public void ABalanceIsAgedByTheDaysFromItsAgeFromDateToDeliveryNotToToday()
        {
            TestData.Store(1);
            string customer = "DUE" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Assert.False(new Header
            {
                Inv_Num = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), Inv_Type = "", Cust_Name = customer + ", ANN", Store = 1,
                Inv_Date = Date.Now.AddDays(-100), Del_Date = Date.Now.AddDays(-60), AgeFrom = Date.Now.AddDays(-100),
                Grand_Inv_Total = 200, Inv_Total = 200, Balance = 200, ERRM = true
            }.Save(true).IsError);

            ArDueButton row = Assert.Single(ArDueButton.Query(new ArDueButtonFilter
            {
                ReportType = ArReportType.DeliveredInvoicesWithBalance, CustomerLastName = customer, CustomerFirstName = "ANN"
            }));
            // The age counts from AgeFrom to delivery, 100 - 60 = 40 days, so the 200 sits in
            // Over31. Counted to today it would be 100 days and land in Over91.
            Assert.Equal((0.0, 200.0, 0.0, 0.0), (row.Current, row.Over31, row.Over61, row.Over91));
        }
    }
}
