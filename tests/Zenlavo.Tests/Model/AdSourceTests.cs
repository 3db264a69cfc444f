/*
 * Runs AdSource through save, reload, change and delete against the database. It also checks the
 * guard against overwriting a newer row, and that the cached list reflects changes.
 * ClearCachedData is called before each Get that must read what was just saved.
 */
using System.Threading;
using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class AdSourceTests
    {
        [Fact]
        public void SavesReloadsChangesAndDeletesARow()
        {
            AdSource source = new AdSource { Source = "RADIO" };
            Assert.False(source.Save().IsError);
            // A first save fills SeqNum and LastChangedDateTime.
            Assert.NotEqual(0, source.SeqNum);
            Assert.NotNull(source.LastChangedDateTime);

            AdSource.ClearCachedData();
            AdSource loaded = AdSource.Get(source.SeqNum);
            Assert.Equal("RADIO", loaded.Source);

            loaded.Source = "TELEVISION";
            Assert.False(loaded.Save().IsError);
            AdSource.ClearCachedData();
            Assert.Equal("TELEVISION", AdSource.Get(source.SeqNum).Source);

            int seqNum = loaded.SeqNum;
            Assert.False(loaded.Delete().IsError);
            // Delete resets SeqNum to 0, so the number is kept beforehand for the Get that must
            // now return null.
            Assert.Equal(0, loaded.SeqNum);
            Assert.Null(AdSource.Get(seqNum));
        }

        [Fact]
        public void AStaleCopyIsNotSavedOverAnotherUsersChange()
        {
            AdSource first = new AdSource { Source = "MAILER" };
            Assert.False(first.Save().IsError);
            // The copy taken here keeps the row as first saved, and becomes stale when first is
            // saved again.
            AdSource stale = new AdSource(first, false);

            // The check matches on a datetime, which SQL Server keeps to 1/300 s: the change must
            // land in a later tick for the stale copy to be told apart.
            Thread.Sleep(10);
            first.Source = "MAILER 2";
            Assert.False(first.Save().IsError);

            stale.Source = "MAILER 3";
            // Saving the stale copy returns an error and leaves the newer "MAILER 2" in the row.
            Assert.True(stale.Save().IsError);
            AdSource.ClearCachedData();
            Assert.Equal("MAILER 2", AdSource.Get(first.SeqNum).Source);
        }

        [Fact]
        public void TheCachedListSeesARowAnotherWriterChanged()
        {
            AdSource source = new AdSource { Source = "FLYER" };
            Assert.False(source.Save().IsError);
            Assert.Contains(AdSource.List(), s => s.SeqNum == source.SeqNum);

            // A second object marks the row inactive; List, called without ClearCachedData, no
            // longer holds the row.
            AdSource other = new AdSource(source, false) { Inactive = true };
            Assert.False(other.Save().IsError);

            Assert.DoesNotContain(AdSource.List(), s => s.SeqNum == source.SeqNum);
        }
    }
}
