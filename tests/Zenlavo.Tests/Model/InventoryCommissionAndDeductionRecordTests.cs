/*
 * Database tests that save records and read them back, plus checks on lading numbers handed out by
 * ItemInventory, on commission equality without a schedule, and on the year-to-date sum of
 * perpetual deduction rows. Random keys from NewKey keep reference numbers, group numbers, item
 * numbers and person keys distinct between runs.
 */
using System;
using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class InventoryCommissionAndDeductionRecordTests
    {
        /// <summary>
        /// Returns a number from 100000 up to 999998, since the upper bound of Next is exclusive.
        /// </summary>
        private static int NewKey() => new Random().Next(100000, 999999);

        [Fact]
        public void AnEnhancedTagWithItsPricesLoadsBack()
        {
            ItemTagEnhanced tag = new ItemTagEnhanced { SystemRefNum = NewKey(), ComparePrice = 24.99, PromoPrice = 19.5, SellingPrice = 21.75 };
            Saved.Check(tag.Save(true));

            ItemTagEnhanced loaded = ItemTagEnhanced.Get(tag.SeqNum);
            Assert.NotNull(loaded);
            Assert.Equal((24.99, 19.5, 21.75), (loaded.ComparePrice, loaded.PromoPrice, loaded.SellingPrice));
        }

        [Fact]
        public void AnInactiveLineGroupLoadsBack()
        {
            LineGroup group = new LineGroup { GroupNo = NewKey(), Description = "RETIRED GROUP", Inactive = true };
            Saved.Check(group.Save(true));

            LineGroup loaded = LineGroup.Get(group.SeqNum);
            Assert.NotNull(loaded);
            Assert.True(loaded.Inactive);
        }

        /// <summary>The lading number given out is stored; the next one given out differs.</summary>
        [Fact]
        public void EachLadingNumberIsNew()
        {
            string first = ItemInventory.GetNextCGBOLNumber();
            // The number handed out is stored in LadingNum with the suffix 0001, and the next call
            // is expected to return something different.
            Saved.Check(new ItemInventory { Item_Num = "BOL" + NewKey(), LadingNum = first + "0001" }.Save(true));

            Assert.NotEqual(first, ItemInventory.GetNextCGBOLNumber());
        }

        [Fact]
        public void CommissionsWithoutScheduleAreTheSame()
        {
            Assert.True(JCXTComm.AreTheSameForNewOrder(new JCXTComm { Name = "SAM", Role = "S" }, new JCXTComm { Name = "SAM", Role = "S" }));
        }

        [Fact]
        public void TheYearToDateOfAPerpetualDeductionOfAType()
        {
            Deductions deduction = new Deductions { PerSeqNum = NewKey(), Type = "P", Desc = "LOAN", Perpetual = true };
            Saved.Check(deduction.Save(true));
            Saved.Check(new Perpetual { DedSeqNum = deduction.SeqNum, Amount = 40, Description = "JAN" }.Save(true));
            Saved.Check(new Perpetual { DedSeqNum = deduction.SeqNum, Amount = 35, Description = "FEB" }.Save(true));

            // The two rows under this deduction, 40 and 35, give a year-to-date amount of 75 for
            // type P.
            Assert.Equal(75d, Perpetual.GetYTDAmt(deduction.SeqNum, "P"));
        }
    }
}
