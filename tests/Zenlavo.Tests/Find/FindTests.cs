/*
 * Saves customers, payables and personnel, then runs Find objects through their query methods and
 * checks which rows come back. Names sorts customer names so results compare regardless of query
 * order. The payable tests go through TestRows for the supplier used by the filters.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Find
{
    [Collection("Database")]
    public class FindTests
    {
        /// <summary>
        /// TestRows.Ensure runs before the customers are saved, since each customer takes
        /// TestRows.Store as its store.
        /// </summary>
        private static void AddCustomers(byte prospect, params string[] names)
        {
            TestRows.Ensure();
            foreach (string name in names)
            {
                Saved.Check(new Customer { Cust_Name = name, StoreCode = TestRows.Store, CMProspect = prospect }.Save());
            }
        }

        private static IEnumerable<string> Names(CustomerFind find)
        {
            return CustomerLightWeightDataRow.Query(find).Select(r => r.CustomerName).OrderBy(n => n);
        }

        [Fact]
        public void ACustomerFindReturnsTheCustomersWhoseNameStartsWithTheText()
        {
            AddCustomers(0, "FINDME/ANNA", "FINDME/BEN", "XFINDME/CARL", "OTHER/DORA");
            // Lower-case "findme" matches the FINDME names, while XFINDME, which has the text only
            // after its first letter, and OTHER are left out.
            Assert.Equal(new[] { "FINDME/ANNA", "FINDME/BEN" }, Names(new CustomerFind { CustomerName = "findme" }));
        }

        [Fact]
        public void ACustomerFindLeavesOutTheProspectKindsItExcludes()
        {
            AddCustomers(1, "PROSPECT/ONE");
            AddCustomers(2, "PROSPECT/TWO");
            AddCustomers(3, "PROSPECT/THREE");
            // Only the prospect value 1 survives; customers saved with 2 or 3 are left out of the
            // results.
            Assert.Equal(new[] { "PROSPECT/ONE" }, Names(new CustomerFind { CustomerName = "PROSPECT" }));
        }

        [Fact]
        public void AFindWithoutAnyFilterReturnsNoRows()
        {
            Assert.False(TestRows.AddPayable("CMP-F1", 100.0, 100.0).IsError);
            Assert.Contains(PayableDataRow.List(new PayableFind { Supplier = TestRows.Supplier }), r => r.InvoiceNumber == "CMP-F1");
            // The payable just saved exists, yet an empty PayableFind returns nothing rather than
            // every row.
            Assert.Empty(PayableDataRow.List(new PayableFind()));
        }

        [Fact]
        public void AnInFilterKeepsOnlyTheRowsWithAListedValue()
        {
            Assert.False(TestRows.AddPayable("CMP-F2", 100.0, 100.0).IsError);
            Assert.Contains(PayableDataRow.List(new PayableFind { Supplier = TestRows.Supplier, Origin_PostPayable = true }), r => r.InvoiceNumber == "CMP-F2");
            // Two origin flags that leave out post-payable also leave out the post-payable row.
            Assert.DoesNotContain(PayableDataRow.List(new PayableFind { Supplier = TestRows.Supplier, Origin_Banking = true, Origin_Claims = true }), r => r.InvoiceNumber == "CMP-F2");
        }

        [Fact]
        public void APersonnelFindKeepsOnlyThePeopleMatchingEveryFilter()
        {
            foreach (var (first, active) in new[] { ("PAT", true), ("LEE", false) })
            {
                // The social security number ends in the first name so the two workers stay
                // distinct.
                Saved.Check(new Personnel { FirstName = first, LastName = "FINDWORKER", SS_Number = "555-01-" + first, Tax_Type = "1", Pay_Type = "3", Pay_Cycle = "B", Active = active }.Save(true));
            }

            List<Personnel> found = Personnel.Get(new PersonnelFind { LastName = "FINDWORKER", IsActive = true });

            Assert.Equal(new[] { "PAT" }, found.Select(p => p.FirstName));
        }
    }
}
