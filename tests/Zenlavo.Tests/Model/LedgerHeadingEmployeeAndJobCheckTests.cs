/*
 * Three database checks. An account added under a general ledger heading composite is saved with
 * that heading's key. An employee with two comment rows appears once in
 * EmployeeLightweight.GetAll. JobCheck.CheckJob returns only the checks that still apply to a job.
 * Keys come from random six-digit numbers so that repeated runs rarely reuse one.
 */
using System;
using System.Linq;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class LedgerHeadingEmployeeAndJobCheckTests
    {
        /// <summary>
        /// A new Random is created on each call, and Next(100000, 999999) gives six-digit values
        /// from 100000 to 999998.
        /// </summary>
        private static int NewKey() => new Random().Next(100000, 999999);

        /// <summary>An account saved under a heading is stored with that heading's key.</summary>
        [Fact]
        public void AHeadingsAccountIsStoredUnderTheHeading()
        {
            string code = NewKey().ToString();
            GeneralLedgerHeadComposite head = new GeneralLedgerHeadComposite { GLConfigFileSeqNum = NewKey(), Heading = "CURRENT ASSETS", Type = "A", Priority = 1 };
            head.GeneralLedgerAccounts.Add(new GeneralLedgerAccountComposite { AccountCode = code });
            // Saving the composite with true stores the heading and its account, and the heading's
            // SeqNum is read afterwards for the comparison.
            Saved.Check(head.Save(true));

            Assert.Equal(head.SeqNum, TestSql.Scalar("SELECT [GLHeaderSeqNum] FROM [dbo].[GLHAct] WHERE [ActCode]=@P1", code));
        }

        /// <summary>An employee with two personnel notes is listed once.</summary>
        [Fact]
        public void AnEmployeeWithTwoNotesIsListedOnce()
        {
            // SCOPE_IDENTITY returns the new Personnel key, cast to INT for Scalar.
            int employee = TestSql.Scalar("INSERT INTO [dbo].[Personnel] ([FirstName],[LastName]) VALUES ('NOTED',@P1); SELECT CAST(SCOPE_IDENTITY() AS INT)", "EMPLOYEE " + NewKey());
            // Both comments use file code 020 against the new employee. The trailing SELECT 0 only
            // gives Scalar a value to return.
            TestSql.Scalar("INSERT INTO [dbo].[Comments] ([FileCode],[RecSeqNum],[CommentBuffer]) VALUES ('020',@P1,'FIRST'),('020',@P1,'SECOND'); SELECT 0", employee);

            // Assert.Single fails if the employee is listed twice, as a row repeated once per
            // comment would be.
            Assert.Single(EmployeeLightweight.GetAll(), e => e.SeqNum == employee);
        }

        /// <summary>
        /// Re-checking a job drops a check whose rule no longer fires, and one job of three lines
        /// on a day is one job against the jobs-per-day limit.
        /// </summary>
        [Fact]
        public void ARecheckedJobKeepsOnlyChecksThatStillFire()
        {
            string crew = "DAY CREW " + NewKey();
            Saved.Check(new XCREW { CrewName = crew }.Save(true));
            Date day = Date.Now.AddDays(4);
            int booked = NewKey();
            // Three lines of one job on the same day for the crew. The jobs-per-day limit is set
            // to 2 below, so counting lines instead of jobs would give 3 and raise CrewMaxJobs.
            for (int line = 1; line <= 3; line++)
            {
                Saved.Check(new XJOBDTL { JobID = booked, CrewName = crew, Line_Num = line, ScheduledInstallDate = day }.Save(false));
            }
            TestData.Store(36);
            // The store's primary depot is NORTH, the same as the job's depot.
            Saved.Check(new XDPTSTO { Store_Code = 36, StoreName = "Store 36", PriDepotName = "NORTH", SecDepotName = "EAST" }.Save(false));
            ScheduleProJob job = new ScheduleProJob((XJOBHDR)null, false, false) { Store = 36, DepotName = "NORTH", CrewName = crew, ScheduledStartDate = day, ScheduledCompleteDate = day };
            // A CrewRequired check is placed on the job even though a crew is set, and CheckJob
            // must not return it.
            job.JobChecks = new System.Collections.Generic.List<JobCheck> { new JobCheck(JobCheckType.CrewRequired, MessageValue.Restrict, "A CREW HAS NOT BEEN SELECTED") };

            // The limit is a shared configuration value. The previous value is kept and put back
            // in finally, so later tests see it unchanged even if an assertion fails.
            int? limit = DbLogon.SystemConfiguration.ScheduleProSettings.JobsPerDay;
            DbLogon.SystemConfiguration.ScheduleProSettings.JobsPerDay = 2;
            try
            {
                var types = JobCheck.CheckJob(job).Select(c => c.JobCheckType).ToList();
                Assert.DoesNotContain(JobCheckType.CrewRequired, types);
                Assert.DoesNotContain(JobCheckType.CrewMaxJobs, types);
            }
            finally
            {
                DbLogon.SystemConfiguration.ScheduleProSettings.JobsPerDay = limit;
            }
        }
    }
}
