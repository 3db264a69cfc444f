/*
 * Checks that a ColorCost whose first insert failed can be saved again once its date is corrected.
 * The row is then found under the SeqNum the second save gave it.
 */
using System;
using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class KeyResetTests
    {
        [Fact]
        public void AnInsertRetriedAfterAFailedOneStoresTheRow()
        {
            // A year mistyped as 219: SQL Server's datetime starts at 1753, so the insert fails.
            ColorCost cost = new ColorCost { ColorDescSeqNum = 7, ColorSeqNum = 7, Cost = 2.5, InsertDateTime = new DateTime(219, 3, 1) };
            Assert.True(cost.Save().IsError);

            cost.InsertDateTime = new DateTime(2019, 3, 1);
            Saved.Check(cost.Save());
            // Reading back by SeqNum shows that the key held after the retry points at the stored
            // row.
            ColorCost stored = ColorCost.Get(cost.SeqNum);
            Assert.NotNull(stored);
            Assert.Equal(2.5, stored.Cost);
        }
    }
}
