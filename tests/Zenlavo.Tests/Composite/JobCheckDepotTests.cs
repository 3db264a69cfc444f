/*
 * Checks the depot rule of JobCheck.CheckJob. A job's depot must be its store's primary or
 * secondary depot. A store with no depot row gets no such check.
 */
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class JobCheckDepotTests
    {
        [Fact]
        public void AJobIsFlaggedWhenItsDepotIsNotOneOfItsStoresDepots()
        {
            TestData.Store(8);
            // Store 8 has NORTH as its primary depot and EAST as its secondary.
            Saved.Check(new XDPTSTO { Store_Code = 8, StoreName = "Store 8", PriDepotName = "NORTH", SecDepotName = "EAST" }.Save(false));
            Saved.Check(new Header { Inv_Num = "JCK00008", Inv_Type = "", Cust_Name = "DEPOT/DAN", Store = 8 }.Save(true));
            ScheduleProJob job = new ScheduleProJob(Header.Get("JCK00008", InvoiceType.OriginalInvoice));

            job.DepotName = "SOUTH";
            // The same job is checked twice, with only its depot changed between the calls.
            Assert.Contains(JobCheck.CheckJob(job), c => c.JobCheckType == JobCheckType.InvalidDepotForStore);
            job.DepotName = "NORTH";
            Assert.DoesNotContain(JobCheck.CheckJob(job), c => c.JobCheckType == JobCheckType.InvalidDepotForStore);
        }

        [Fact]
        public void AJobForAStoreWithNoDepotsIsCheckedWithoutADepotCheck()
        {
            TestData.Store(9);
            // No depot row is saved for store 9, so even SOUTH is not flagged.
            Saved.Check(new Header { Inv_Num = "JCK00009", Inv_Type = "", Cust_Name = "DEPOT/DORA", Store = 9 }.Save(true));
            ScheduleProJob job = new ScheduleProJob(Header.Get("JCK00009", InvoiceType.OriginalInvoice)) { DepotName = "SOUTH" };

            Assert.DoesNotContain(JobCheck.CheckJob(job), c => c.JobCheckType == JobCheckType.InvalidDepotForStore);
        }
    }
}
