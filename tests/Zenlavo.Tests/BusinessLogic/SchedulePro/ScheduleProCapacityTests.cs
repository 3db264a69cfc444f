/*
 * Checks three parts of the SchedulePro capacity figures for a single day: open jobs adding up in
 * queue one, a crew's day off, and a depot's day off. Each test uses its own depot name, so rows
 * written by the other tests do not enter its figures.
 */
using Xunit;
using Zenlavo.Model.BusinessLogic.SchedulePro;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.SchedulePro
{
    [Collection("Database")]
    public class ScheduleProCapacityTests
    {
        /// <summary>An unassigned line that deducts capacity, on its own job.</summary>
        private static void OpenLine(string depot, string material, string date)
        {
            // The next insert takes the header's identity through IDENT_CURRENT, so the header
            // must go in first, with no other XJOBHDR insert between the two.
            TestSql.Execute("INSERT INTO [dbo].[XJOBHDR] ([DepotName],[DeductCapacity]) VALUES (@P1,1)", depot);
            TestSql.Execute("INSERT INTO [dbo].[XJOBDTL] ([JobID],[DepotName],[CrewName],[MaterialType],[ScheduledUnits],[ScheduledInstallDate],[DeductCapacity]) "
                + "VALUES (IDENT_CURRENT('XJOBHDR'),@P1,'',@P2,10,@P3,1)", depot, material, date);
        }

        [Fact]
        public void OpenJobsOnOneDayAndMaterialAddUpInQueueOne()
        {
            OpenLine("SPM DEPOT 1", "SPM WOOD", "20310106");
            OpenLine("SPM DEPOT 1", "SPM WOOD", "20310106");

            var queue1 = CapacityQueueOne.GetDictionary("SPM DEPOT 1", new ValueRange<Date>(new Date(2031, 1, 6), new Date(2031, 1, 6)));

            // Two lines of 10 scheduled units each give a Total of 2.0, so the total counts lines,
            // not units.
            Assert.Equal(2.0, Assert.Single(queue1).Value.Total);
        }

        [Fact]
        public void ACrewOffOnAWorkingDayCountsForAllMaterials()
        {
            TestSql.Execute("INSERT INTO [dbo].[XCREW] ([CrewName],[DepotName],[WorkDays1],[WorkDays2],[WorkDays3],[WorkDays4],[WorkDays5],[WorkDays6],[WorkDays7]) "
                + "VALUES ('SPM CREW O','SPM DEPOT O',1,1,1,1,1,1,1)");
            // The crew works all seven days, so the day off falls on one of its working days.
            TestSql.Execute("INSERT INTO [dbo].[XCRWOFF] ([OffType],[DepotName],[CrewName],[OffDate]) VALUES (3,'SPM DEPOT O','SPM CREW O','20310106')");

            Date day = new Date(2031, 1, 6);
            var crewsOff = ScheduleProCapacity.CalculateCrewsOff("SPM DEPOT O", new ValueRange<Date>(day, new Date(2031, 1, 6)), "ALL");

            Assert.Equal(1.0, crewsOff[day]);
        }

        [Fact]
        public void ADepotDayOffWithoutACapacityRowShowsTheDayFullyUsed()
        {
            TestSql.Execute("INSERT INTO [dbo].[XCRWOFF] ([OffType],[DepotName],[OffDate]) VALUES (2,'SPM DEPOT D','20310106')");

            Date day = new Date(2031, 1, 6);
            var capacity = ScheduleProCapacity.GetByDepot("SPM DEPOT D", new ValueRange<Date>(day, new Date(2031, 1, 6)), "SPM WOOD");

            // No capacity row exists for this depot and material, yet the day off must show as
            // fully used, 1.0.
            Assert.Equal(1.0, Assert.Single(capacity).PercentUsed);
        }
    }
}
