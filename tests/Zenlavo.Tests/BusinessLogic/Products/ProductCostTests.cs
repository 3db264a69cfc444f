/*
 * Tests how product costs are chosen and kept. A cost row has a type (roll, cut or unit), a start
 * date, an optional end date and a deleted flag. For each type, the chosen cost is the current,
 * undeleted row that started last, and a zero promotion falls back to the regular cost. Tiered
 * costs follow the same rule for each package, leaving out inactive and non-manual rows. One test
 * also checks that a cost update refused because of a lock held elsewhere leaves no lock of its
 * own.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Products
{
    [Collection("Database")]
    public class ProductCostTests
    {
        /// <summary>
        /// Dates are relative to today, so the rows that count as current, expired or future are
        /// the same whatever day the tests run.
        /// </summary>
        private static readonly Date LastYear = new Date(DateTime.Today.AddYears(-1)), LastMonth = new Date(DateTime.Today.AddMonths(-1)),
            Yesterday = new Date(DateTime.Today.AddDays(-1)), NextMonth = new Date(DateTime.Today.AddMonths(1));

        private static int Product(string productCode)
        {
            PriceList product = new PriceList { Pr_Code = productCode, Supplier = "COST MILLS" };
            Saved.Check(product.Save(true));
            return product.SeqNum;
        }

        /// <summary>
        /// A product number of 0 or less builds the row without saving it, for tests that pass rows
        /// straight to GetActiveCost.
        /// </summary>
        private static ProdCost Cost(int product, CostTypeFlag type, double cost, Date from, Date to = null, int deleted = 0)
        {
            ProdCost prodCost = new ProdCost { PriceListSeqNum = product, CostTypeFlag = type, Cost = cost, DateFrom = from, DateTo = to, Deleted = deleted, ModifyDateTime = DateTime.Now };
            if (product > 0)
            {
                Saved.Check(prodCost.Save(true));
            }
            return prodCost;
        }

        [Fact]
        public void ARunningPromotionBeatsTheRegularCostAndAZeroPromotionFallsBackToIt()
        {
            int roll = Product("1"), item = Product("10");
            Cost(roll, CostTypeFlag.Roll, 5, LastYear);
            Cost(roll, CostTypeFlag.Roll, 4, LastMonth, NextMonth);
            // This row ended yesterday, so this older and lower cost must not be picked over the
            // running 4.
            Cost(roll, CostTypeFlag.Roll, 3, LastYear, Yesterday);
            Cost(roll, CostTypeFlag.Cut, 6, LastYear);
            // This is a running promotion of 0, and the expected cut cost is still the regular 6.
            Cost(roll, CostTypeFlag.Cut, 0, LastMonth, NextMonth);
            Cost(item, CostTypeFlag.Unit, 7.5, LastYear);
            // This row is deleted, so the item keeps 7.5 despite this later promotion.
            Cost(item, CostTypeFlag.Unit, 7, LastMonth, NextMonth, deleted: 1);

            Assert.Equal(Tuple.Create(4.0, 6.0), ProductCost.CalculateProductCost(roll));
            // An item has only unit rows, and both parts of its result come back as the unit cost.
            Assert.Equal(Tuple.Create(7.5, 7.5), ProductCost.CalculateProductCost(item));
        }

        /// <summary>A cost update refused because the missing-cost step is already running leaves no cost-update lock behind.</summary>
        [Fact]
        public void ACostUpdateWhoseMissingCostStepIsLockedReleasesItsLock()
        {
            RecordLocking other = new RecordLocking("s2");
            // Another session holds the lock on the missing-cost step, so UpdateAllCost cannot run
            // that step.
            LockEntry held = other.Lock(LockType.InsMProd, RecordLocking.PROCESS_RUNNING).LockEntry;
            Assert.NotNull(held);
            try
            {
                // The refusal is reported as this pair rather than as an exception.
                Assert.Equal(Tuple.Create(true, "InsertMissingCost failed"), ProductCost.UpdateAllCost());
            }
            finally
            {
                other.UnLock(held);
            }

            // This is checked after the other session's lock is released, so only a leftover
            // cost-update lock could make it fail.
            Assert.Null(other.IsLocked(LockType.UpdateCost, RecordLocking.PROCESS_RUNNING));
        }

        [Fact]
        public void TheActiveCostIsTheCurrentOneThatStartedLast()
        {
            ProdCost older = Cost(0, CostTypeFlag.Unit, 5, LastYear), newer = Cost(0, CostTypeFlag.Unit, 6, LastMonth),
                expired = Cost(0, CostTypeFlag.Unit, 7, LastMonth, Yesterday), deleted = Cost(0, CostTypeFlag.Unit, 8, Yesterday, deleted: 1),
                future = Cost(0, CostTypeFlag.Unit, 9, NextMonth), cut = Cost(0, CostTypeFlag.Cut, 4, LastYear, NextMonth);

            // Of the unit rows, only older and newer are current and undeleted. Newer started
            // later, so it is chosen with 6.
            var active = ProductCost.GetActiveCost(new List<ProdCost> { older, newer, expired, deleted, future, cut });

            Assert.Equal((6.0, 4.0), (active.Item1, active.Item2));
            // The chosen rows come back as the same instances that were passed in.
            Assert.Same(newer, active.Item3);
            Assert.Same(cut, active.Item4);
        }

        /// <summary>A stored cost loaded, given a new cost and comment, and saved keeps them.</summary>
        [Fact]
        public void AStoredCostKeepsItsNewCostAndCommentWhenSaved()
        {
            // The row is reloaded from the database, so the edit and save go through a stored row
            // rather than the one just built.
            ProdCost cost = ProdCost.Get(Cost(Product("1"), CostTypeFlag.Roll, 5, LastYear).SeqNum);
            cost.Cost = 6;
            cost.Comment = "NEW PRICE";
            Saved.Check(cost.Save(true));

            ProdCost loaded = ProdCost.Get(cost.SeqNum);
            Assert.Equal((6.0, "NEW PRICE"), (loaded.Cost, loaded.Comment));
        }

        [Fact]
        public void TheActiveTieredCostOfEachPackageIsTheActiveOneThatStartedLast()
        {
            int product = Product("10");
            // Saves a tiered cost for this product. By default it is active, manual and
            // open-ended.
            void Tier(TieredCostPackageTypeFlag package, double cost, Date from, Date to = null, bool active = true, TieredCostTypeFlag type = TieredCostTypeFlag.Manual) =>
                Saved.Check(new TieredCost { PriceListSeqNum = product, TieredCostPackageTypeFlag = package, TieredCostTypeFlag = type, Cost = cost, DateFrom = from, DateTo = to, Active = active }.Save(true));
            Tier(TieredCostPackageTypeFlag.Carton, 3, LastYear);
            Tier(TieredCostPackageTypeFlag.Carton, 4, LastMonth, NextMonth);
            Tier(TieredCostPackageTypeFlag.Carton, 9, Yesterday, active: false);
            Tier(TieredCostPackageTypeFlag.Carton, 8, LastMonth, Yesterday);
            Tier(TieredCostPackageTypeFlag.Carton, 7, NextMonth);
            // This row started later than the 4 but is not a manual tier, so it is left out.
            Tier(TieredCostPackageTypeFlag.Carton, 1, Yesterday, type: TieredCostTypeFlag.GatewayNTEItem);
            Tier(TieredCostPackageTypeFlag.Pallet, 5, LastYear);

            var costs = TieredCost.GetActiveTieredCost(product);

            // Truckload and container have no rows, yet they still have keys with value 0;
            // indexing a missing key would throw.
            Assert.Equal((4.0, 5.0, 0.0, 0.0), (costs[TieredCostPackageTypeFlag.Carton], costs[TieredCostPackageTypeFlag.Pallet],
                costs[TieredCostPackageTypeFlag.Truckload], costs[TieredCostPackageTypeFlag.Container]));
        }
    }
}
