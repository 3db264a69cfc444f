/*
 * Creates an XJob from an order whose lines have no work order lines, and another from an order
 * number that does not exist. It checks the lines of the first job and the error response of the
 * second.
 */
using System.Linq;
using Xunit;
using Zenlavo.Core.Api.SchedulePro;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Core
{
    [Collection("Database")]
    public class ScheduleProOrderLinesTests
    {
        /// <summary>Order lines with no work order line still give the job its lines, with no description; an unknown order is named as such.</summary>
        [Fact]
        public void AJobMadeFromLinesWithoutWorkOrderLinesGetsItsLinesAndAnUnknownOrderIsRefused()
        {
            TestData.Store(1);
            Saved.Check(new Header { Inv_Num = "SPN00001", Inv_Type = "", Cust_Name = "SCHED/NED", Store = 1 }.Save(true));
            Saved.Check(new CustLine { Inv_Num = "SPN00001", Inv_Type = "", Line_Num = 1, Pr_Code = "01", Style = "BERBER", Units = "SY", Qty = 20 }.Save(true));
            Saved.Check(new CustLine { Inv_Num = "SPN00001", Inv_Type = "", Line_Num = 2, Pr_Code = "01", Style = "PLUSH", Units = "SY", Qty = 10 }.Save(true));

            XJobCreateResponse created = XJob.Create("SPN00001", "MAIN", "SPN CREW", Date.Now.AddDays(1), 2, "", "");
            Assert.True(created.XJob != null, created.Message);
            // Quantities 20 and 10 split over 2 days give 10, 10, 5 and 5. With no work order
            // line, each description trims to empty.
            Assert.Equal(new[] { 5.0, 5.0, 10.0, 10.0 }, created.XJob.Lines.Select(l => l.ScheduledUnits).OrderBy(u => u));
            Assert.All(created.XJob.Lines, l => Assert.Equal("", l.Description.Trim()));

            XJobCreateResponse unknown = XJob.Create("SPN99999", "MAIN", "SPN CREW", Date.Now.AddDays(1), 1, "", "");
            // An unknown order gives an error response with no job and exactly this message.
            Assert.True(unknown.IsError);
            Assert.Null(unknown.XJob);
            Assert.Equal("could not find order", unknown.Message);
        }
    }
}
