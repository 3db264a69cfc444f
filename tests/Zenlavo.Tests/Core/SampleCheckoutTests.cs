/*
 * Tests sample checkout on quotes. Each test writes an Estimate header and two EstLine rows
 * directly, then checks out lines with SampleInfo.CheckoutSample, passing the invoice, line
 * number, days and deposit.
 */
using System.Linq;
using Xunit;
using Zenlavo.Core.Api;
using Zenlavo.Model.Common;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Core
{
    [Collection("Database")]
    public class SampleCheckoutTests
    {
        /// <summary>A quote's sample is due back after the days asked for (2 when none are) and keeps its deposit.</summary>
        [Fact]
        public void ASampleIsDueBackAfterTheDaysAskedForAndKeepsItsDeposit()
        {
            Saved.Check(new Estimate { Inv_Num = "SMP00001", Inv_Type = "", Inv_Date = Date.Now, Cust_Name = "SAMPLE/SAM", Store = 1 }.Save(true));
            Saved.Check(new EstLine { Inv_Num = "SMP00001", Inv_Type = "", Line_Num = 1, Pr_Code = "01", Style = "BERBER", Color = "SAND", Qty = 1 }.Save(true));
            Saved.Check(new EstLine { Inv_Num = "SMP00001", Inv_Type = "", Line_Num = 2, Pr_Code = "01", Style = "PLUSH", Color = "GREY", Qty = 1 }.Save(true));

            SampleInfo first = SampleInfo.CheckoutSample(null, "SMP00001", 1, 3, 25);
            Assert.NotNull(first);
            // Zero days gives the default of two, and a zero deposit stays 0.
            Assert.NotNull(SampleInfo.CheckoutSample(null, "SMP00001", 2, 0, 0));

            var lines = SampleInfo.Query(new QueryParameters("SMP00001"));
            Assert.Equal(new[] { Date.Now.AddDays(3).ToString(), Date.Now.AddDays(2).ToString() }, lines.Select(l => l.DueDate.ToString()));
            Assert.Equal(new[] { 25.0, 0.0 }, lines.Select(l => l.Deposit));
        }

        /// <summary>Checking out the second line of a two-line quote gives back that line.</summary>
        [Fact]
        public void ACheckoutGivesBackTheLineCheckedOut()
        {
            Saved.Check(new Estimate { Inv_Num = "SMP00002", Inv_Type = "", Inv_Date = Date.Now, Cust_Name = "SAMPLE/SAM", Store = 1 }.Save(true));
            Saved.Check(new EstLine { Inv_Num = "SMP00002", Inv_Type = "", Line_Num = 1, Pr_Code = "01", Style = "BERBER", Color = "SAND", Qty = 1 }.Save(true));
            Saved.Check(new EstLine { Inv_Num = "SMP00002", Inv_Type = "", Line_Num = 2, Pr_Code = "01", Style = "PLUSH", Color = "GREY", Qty = 1 }.Save(true));

            SampleInfo second = SampleInfo.CheckoutSample(null, "SMP00002", 2, 3, 10);

            Assert.Equal((2, "PLUSH", 10.0), (second.LineNumber, second.Style, second.Deposit));
        }
    }
}
