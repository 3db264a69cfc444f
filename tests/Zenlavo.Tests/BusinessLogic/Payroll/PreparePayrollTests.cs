/*
 * Checks payroll preparation for hourly workers. Worker saves a worker last paid on a period end,
 * with department, state and installer records and a PostProvider row stamped OLDTERM. Prepare
 * runs the preparation from JSON parameters for that period end. ProviderUserName reads the stamp
 * back to show whether a worker's provider line was posted. The tests cover workers inside and
 * outside the period, parameters read with no provider-posting setting, and a worker without a
 * state tax record.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.BusinessLogic.Payroll.PreparePay;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Database;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Payroll
{
    [Collection("Database")]
    public class PreparePayrollTests
    {
        /// <summary>
        /// An hourly worker paid up to the period end, in the department, with a state, a
        /// PersonnelMulti record and an installer row holding one provider line.
        /// </summary>
        private static void Worker(int workerId, string firstName, PersonnelDept department, Date periodEnd, bool withState = true)
        {
            // Gross 812.5, federal gross 800 and one regular earnings line of 40 are the figures
            // the first test expects back from the prepare.
            Personnel worker = new Personnel
            {
                WorkerID = workerId, FirstName = firstName, LastName = "PAYNE", Tax_Type = "1", Pay_Type = "3", Pay_Cycle = "W",
                LastPayDate = periodEnd, Gross_Amt = 812.5, Fed_Gross = 800, EarningsDesc1 = "REGULAR", Earnings1 = 40, Earnings_Type1 = "R",
            };
            Saved.Check(worker.Save(true));
            Saved.Check(new PersonnelMulti { PerSeqNum = worker.SeqNum, DeptSeqNum = department.SeqNum, EarningsState1 = "TX" }.Save(true));
            // Leaving out the PersonnelState row is how the third test gives a worker no state tax
            // rate.
            if (withState)
            {
                Saved.Check(new PersonnelState { PerSeqNum = worker.SeqNum, State_Subst = "TX" }.Save(true));
            }
            Installer installer = new Installer { WorkerNumber = workerId };
            Saved.Check(installer.Save(true));
            // The row goes in as SQL, with the USERNAME the prepare is to overwrite.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // SEQNUM takes the worker ID, which is how ProviderUserName finds the row again.
                // The prepare is expected to replace OLDTERM only for posted workers.
                cmd.CommandText = "INSERT INTO [dbo].[PostProvider] ([SEQNUM],[INS_SEQNUM],[USERNAME],[EARNINGS]) VALUES (@P1,@P2,'OLDTERM',55)";
                cmd.Parameters.AddWithValue("@P1", workerId);
                cmd.Parameters.AddWithValue("@P2", installer.SeqNum);
                Assert.Equal(1, cmd.ExecuteNonQuery());
            }
        }

        private static PersonnelDept Department()
        {
            PersonnelDept department = new PersonnelDept { Department = "INSTALL CREW" };
            Saved.Check(department.Save(true));
            return department;
        }

        /// <summary>
        /// The hourly workers (Pay_Type 3, which the filter matches to AllWorkers) last paid on periodEnd.
        /// </summary>
        private static OperationResponseList Prepare(Date periodEnd)
        {
            // The period end is written into the JSON as Date's ToString text, which the JSON
            // model parses before GenerateModel builds the parameters.
            string json = "{\"EmployeeTypeToProcess\":3,\"PeriodEndDate\":\"" + periodEnd + "\"}";
            return PreparePayroll.Get(JsonConvert.DeserializeObject<PreparePayParametersJsonModel>(json).GenerateModel());
        }

        private static string ProviderUserName(int workerId)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [USERNAME] FROM [dbo].[PostProvider] WHERE [SEQNUM]=@P1";
                cmd.Parameters.AddWithValue("@P1", workerId);
                // ExecuteScalar gives null when no row matches the worker ID.
                return (string)cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void PreparesThePayOfTheWorkersPaidToThePeriodEnd()
        {
            PersonnelDept department = Department();
            Worker(73101, "ANN", department, new Date(2031, 1, 17));
            Worker(73102, "BOB", department, new Date(2031, 1, 17));
            // CAL was last paid a week before the period end, so nothing of CAL's is prepared or
            // posted.
            Worker(73103, "CAL", department, new Date(2031, 1, 10));

            OperationResponseList result = Prepare(new Date(2031, 1, 17));

            Assert.False(result.IsError, result.AllMessages);
            // The result is narrowed to this test's two workers, since other rows in the shared
            // database can be prepared too.
            List<PreparePayroll> payroll = ((List<PreparePayroll>)result.Model).Where(p => p.WorkerId == 73101 || p.WorkerId == 73102).OrderBy(p => p.WorkerId).ToList();
            // The expected name is the first and last name run together with a trailing 1.
            Assert.Equal(new[] { "ANNPAYNE1", "BOBPAYNE1" }, payroll.Select(p => p.EmployeeName));
            Assert.All(payroll, p => Assert.Equal(department.SeqNum, p.DepartmentSeqnum));
            Assert.Equal((812.5, 800.0), (payroll[0].Gross, payroll[0].FederalEarnings));
            Assert.Equal(("REGULAR", 40.0, EarningsType.RegularHours, "TX"), (payroll[0].Earnings[0].Description, payroll[0].Earnings[0].Amount, payroll[0].Earnings[0].Type, payroll[0].Earnings[0].State));
            // Posting rewrote the provider row's USERNAME for the two prepared workers and left
            // CAL's as inserted.
            Assert.NotEqual("OLDTERM", ProviderUserName(73101));
            Assert.NotEqual("OLDTERM", ProviderUserName(73102));
            Assert.Equal("OLDTERM", ProviderUserName(73103));
        }

        [Fact]
        public void ThePayParametersAreReadBeforeProviderPostingIsEverSetUp()
        {
            // Removing the Provider2HR configuration row leaves the database as on a system where
            // provider posting was never set up.
            TestSql.Execute("DELETE FROM [dbo].[POSConfig] WHERE [seqNo]=@P1", (int)PosEqu.Provider2HR);

            PreparePayParameters parameters = PreparePayParameters.Get(new PayrollDbContext(), DbLogon.Username, PreparePayEmployeeType.AllWorkers);

            // With no such row, the parameters still load and report that provider records are not
            // posted.
            Assert.False(parameters.IsPostingProviderRecords);
        }

        [Fact]
        public void AWorkerWithoutAStateTaxRateIsReportedAndLeftOutOfTheProviderPosting()
        {
            Worker(73104, "DEE", Department(), new Date(2031, 2, 14), withState: false);

            OperationResponseList result = Prepare(new Date(2031, 2, 14));

            Assert.True(result.IsError);
            Assert.Contains("state tax rate", result.AllMessages);
            // The worker still appears in the model with its gross of 812.5, but with a
            // PersonnelSeqNum of 0.
            Assert.Contains((List<PreparePayroll>)result.Model, p => p.PersonnelSeqNum == 0 && p.Gross == 812.5);
            // Its provider row keeps OLDTERM, so nothing was posted for it.
            Assert.Equal("OLDTERM", ProviderUserName(73104));
        }
    }
}
