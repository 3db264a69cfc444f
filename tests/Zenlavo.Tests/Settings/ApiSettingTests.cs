/*
 * Checks that building a per-application setting stores a row with the default value false. It
 * also checks that a value written through one instance is read by a new instance for the same
 * application and login number.
 */
using Xunit;
using Zenlavo.Core.Api.Settings.ZENLAVOConnect;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.Settings
{
    [Collection("Database")]
    public class ApiSettingTests
    {
        [Fact]
        public void APerApiSettingIsStoredWithItsDefaultOnFirstUseAndReadBackWhenChanged()
        {
            HideZeroLines first = new HideZeroLines((int)PosEqu.ZENLAVOConnectLicense, 0);
            Assert.NotEqual(0, first.SeqNum);
            Assert.Equal("false", first.Value);
            try
            {
                // Setting Value stores it, and the second instance reads that stored row.
                first.Value = "true";
                HideZeroLines again = new HideZeroLines((int)PosEqu.ZENLAVOConnectLicense, 0);
                Assert.Equal(first.SeqNum, again.SeqNum);
                Assert.Equal("true", again.Value);
            }
            finally
            {
                // Puts the default back so later tests see false.
                first.Value = "false";
            }
        }
    }
}
