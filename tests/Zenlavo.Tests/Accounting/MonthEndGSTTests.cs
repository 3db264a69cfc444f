using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class MonthEndGSTTests
    {
        /// <summary>
        /// A pay check's wages on an account with a GST code are a purchase of the GST return: the earnings
        /// lines posted to it, hours at the worker's rate and amounts as entered, one row for the check.
        /// </summary>
        [Fact]
        public void APayChecksWagesOnAGSTCodedAccountArePurchasesOfTheReturn()
        {
            TestRows.Ensure();
            GSTCodes code = new GSTCodes { GSTCode = "WAGE" };
            Saved.Check(code.Save());
            Saved.Check(new ChtActs { ActCode = "617700", ActName = "WAGES", GSTCodeSeqNum = code.SeqNum }.Save(true));
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "INSERT INTO [dbo].[PayHistory] ([SeqNum],[FirstName],[LastName],[PayDate],[Chk_Num],[Pay_Type],[Hour_Rate],"
                    + "[Earnings1],[Earnings_Type1],[EarningsAct1],[Earnings_Store1],[Earnings2],[Earnings_Type2],[EarningsAct2],[Earnings_Store2]) "
                    + "VALUES (77,'ANN','PAYNE',@PayDate,'7701','3',20,40,'R','617700',@Store,50,'E','617700',@Store)";
                cmd.Parameters.AddWithValue("@PayDate", Date.Now.ToString());
                cmd.Parameters.AddWithValue("@Store", TestRows.Store);
                cmd.ExecuteNonQuery();
            }

            var rows = MonthEndGSTDataRow.Get(new ValueRange<Date>(Date.Now.AddDays(-10), Date.Now), new List<int> { TestRows.Store }, false).MonthEndGSTDataRows;

            MonthEndGSTDataRow pay = Assert.Single(rows, r => r.InvoiceNumber == "7701");
            Assert.Equal(("PAYNE, ANN", "WAGE", 850.0), (pay.Name, pay.GSTCode, pay.PurchaseAmount));
        }
    }
}
