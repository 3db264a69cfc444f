using System.Threading;
using Xunit;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class ConcurrencyStampTests
    {
        [Fact]
        public void AnEditFromAStaleJsonCopyIsNotSavedOverANewerChange()
        {
            CMREGION region = new CMREGION { RegionName = "NORTH" };
            Saved.Check(region.Save());
            CMREGIONJsonModel stale = new CMREGIONJsonModel(CMREGION.Get(region.RegionID));

            // SQL Server keeps a datetime to 1/300 s, so the newer change needs a later tick.
            Thread.Sleep(10);
            CMREGION other = CMREGION.Get(region.RegionID);
            other.RegionName = "NORTH 2";
            Saved.Check(other.Save());

            // GenerateModel loads the stored row and sets the stamp the client read on it.
            stale.RegionName = "NORTH 3";
            Assert.True(stale.GenerateModel().Save().IsError);
            Assert.Equal("NORTH 2", CMREGION.Get(region.RegionID).RegionName);
        }
    }
}
