/*
 * Checks two crew rules of JobCheck. A crew is overbooked when the units already booked for it on
 * a day, plus the units on the job's lines, go over its daily limit for that material. A stored
 * job is not in a time conflict with its own detail lines, only with another job's overlapping
 * line.
 */
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class JobCheckTests
    {
        [Fact]
        public void ACrewIsOverbookedWhenItsBookingsAndTheJobsLineGoPastItsDailyLimit()
        {
            Saved.Check(new XCRWCAP { CrewName = "CHECK CREW", MaterialType = "CARPET", DailyLimit = 100 }.Save(false));
            Date day = Date.Now.AddDays(5);
            // Another job's 70 carpet units are booked for the crew on the same day and counted
            // against its capacity.
            Saved.Check(new XJOBDTL { JobID = 9100, CrewName = "CHECK CREW", MaterialType = "CARPET", ScheduledUnits = 70, ScheduledInstallDate = day,
                ScheduledStartTime = new Time(7, 0, 0), ScheduledEndTime = new Time(8, 0, 0), DeductCapacity = true }.Save(false));
            Header order = new Header { Inv_Num = "JCK00001", Inv_Type = "", Cust_Name = "CHECK/CARL", Store = 1 };
            Saved.Check(order.Save(true));
            Saved.Check(new CustLine { Inv_Num = "JCK00001", Inv_Type = "", Line_Num = 1, Pr_Code = "01", Style = "BERBER", Qty = 40, Units = "SY" }.Save(true));

            ScheduleProJob job = new ScheduleProJob(Header.Get("JCK00001", InvoiceType.OriginalInvoice)) { CrewName = "CHECK CREW", ScheduledStartDate = day, ScheduledCompleteDate = day };
            // This is the order's single carpet line as carried into the job.
            ScheduleProLine line = job.JobLines[0];
            line.CrewName = "CHECK CREW";
            line.MaterialType = "CARPET";
            line.ScheduledInstallDate = day;
            line.DeductCapacity = true;
            line.ScheduledUnits = 40;
            // 70 + 40 = 110 is over the daily limit of 100.
            Assert.True(JobCheck.IsCrewOverbooked(job));

            line.ScheduledUnits = 30;
            // 70 + 30 = 100 reaches the limit without passing it, so the crew is not overbooked.
            Assert.False(JobCheck.IsCrewOverbooked(job));
        }

        [Fact]
        public void AStoredJobIsNotInATimeConflictWithItsOwnLines()
        {
            TestData.Store(44);
            Saved.Check(new XDPTSTO { Store_Code = 44, StoreName = "Store 44", PriDepotName = "NORTH", SecDepotName = "EAST" }.Save(false));
            Saved.Check(new XCREW { CrewName = "TIME CREW" }.Save(true));
            Date day = Date.Now.AddDays(6);
            XJOBHDR header = new XJOBHDR { Store_Code = 44, DepotName = "NORTH", CrewName = "TIME CREW", SchStartDate = day, SchCompDate = day };
            Saved.Check(header.Save(true));
            Saved.Check(new XJOBDTL { JobID = header.JobID, CrewName = "TIME CREW", Line_Num = 1, ScheduledInstallDate = day,
                ScheduledStartTime = new Time(8, 0, 0), ScheduledEndTime = new Time(10, 0, 0) }.Save(false));
            // The job is loaded by its id, with its own stored line from 8 to 10.
            ScheduleProJob job = new ScheduleProJob(header.JobID);
            Assert.DoesNotContain(JobCheck.CheckJob(job), c => c.JobCheckType == JobCheckType.CrewTimeConflict);

            // This line belongs to a different job id but the same crew and day. It runs 9 to 11,
            // overlapping the job's 8 to 10 from 9 to 10.
            Saved.Check(new XJOBDTL { JobID = header.JobID + 1, CrewName = "TIME CREW", Line_Num = 1, ScheduledInstallDate = day,
                ScheduledStartTime = new Time(9, 0, 0), ScheduledEndTime = new Time(11, 0, 0) }.Save(false));
            Assert.Contains(JobCheck.CheckJob(job), c => c.JobCheckType == JobCheckType.CrewTimeConflict);
        }
    }
}
