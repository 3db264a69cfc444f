/*
 * Builds an order with two lines and their work order lines, and maps product code 01 to a
 * material type. It then creates an XJob over two days and checks the job's lines. Finally it
 * marks one line half complete and posts hours worked against two lines.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Core.Api.SchedulePro;
using Zenlavo.Core.Api.SchedulePro.InstallerPro;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Core
{
    [Collection("Database")]
    public class ScheduleProJobTests
    {
        [Fact]
        public void AJobMadeFromAnOrderSplitsEachLineOverItsDaysAndTakesHoursWorked()
        {
            TestData.Store(1);
            Saved.Check(new Header { Inv_Num = "SPJ00001", Inv_Type = "", Cust_Name = "SCHED/SUE", Store = 1 }.Save(true));
            foreach (var (lineNum, style, qty, area) in new[] { (1, "BERBER", 30.0, "HALL"), (2, "PLUSH", 12.0, "BED 1") })
            {
                Saved.Check(new CustLine { Inv_Num = "SPJ00001", Inv_Type = "", Line_Num = (short)lineNum, Pr_Code = "01", Style = style, Units = "SY", Qty = qty }.Save(true));
                Saved.Check(new WoLine { Inv_Num = "SPJ00001", Line_Num = (short)lineNum, Area = area, WoLineNum = 1 }.Save(true));
            }
            // These two rows give each job line the material type that the lines are checked for
            // below.
            Saved.Check(new XMATTYPE { MaterialType = "SP CARPET", UnitCode = "SY" }.Save(false));
            Saved.Check(new XMATPC { Pr_Code = "01", MaterialType = "SP CARPET" }.Save(false));

            Date start = new Date(2026, 12, 14);
            XJobCreateResponse created = XJob.Create("SPJ00001", "MAIN", "SP CREW", start, 2, "", "");
            Assert.True(created.XJob != null, created.Message);
            List<XJobLine> lines = XJob.Get(created.XJob.Id).Lines;
            // Each order line is split evenly over the 2 days: 30 units give 15 and 15, and 12
            // give 6 and 6. That makes four job lines.
            Assert.Equal(new[] { 6.0, 6.0, 15.0, 15.0 }, lines.Select(l => l.ScheduledUnits).OrderBy(u => u));
            Assert.All(lines, l => Assert.Equal("SP CARPET", l.MaterialType.Trim()));
            // For each order line, one half is scheduled on the start day and the other half on
            // the next day.
            Assert.Equal(new[] { "20261214", "20261214", "20261215", "20261215" }, lines.Select(l => l.ScheduledInstallDate.ToString()).OrderBy(d => d));
            Assert.Equal("20261214", start.ToString());

            Assert.True(ScheduledJobLine.SavePercentComplete(lines[0].Id, 50));
            var posted = ScheduledJobLine.PostServiceLineHoursWorked(created.XJob.Id, new Dictionary<int, double> { { lines[0].Id, 3.5 }, { lines[1].Id, 2.0 } });
            // The posted hours come back keyed by line and add up to 3.5 + 2.0 = 5.5.
            Assert.Equal(5.5, posted.Values.Sum());
        }
    }
}
