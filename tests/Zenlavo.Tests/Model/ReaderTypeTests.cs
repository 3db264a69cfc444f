/*
 * Round-trips a Deductions row with two bit flags set and one left clear. It checks that the
 * description and each flag load back as saved.
 */
using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class ReaderTypeTests
    {
        [Fact]
        public void ADeductionWithItsBitFlagsSetLoadsBack()
        {
            Deductions deduction = new Deductions { PerSeqNum = 41, Type = "P", Desc = "UNION DUES", Act = 230400, Rate = 12.5, LockDeducted = true, Perpetual = true };
            Saved.Check(deduction.Save(true));

            Deductions loaded = Deductions.Get(deduction.SeqNum);
            Assert.NotNull(loaded);
            Assert.Equal("UNION DUES", loaded.Desc);
            Assert.True(loaded.LockDeducted);
            Assert.True(loaded.Perpetual);
            // LockMaxDeduction was never set, so it must still load as false.
            Assert.False(loaded.LockMaxDeduction);
        }
    }
}
