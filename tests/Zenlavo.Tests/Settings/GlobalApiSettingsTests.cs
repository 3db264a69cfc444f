/*
 * Checks the global settings of the ZENLAVOConnectLicense application: the exact set of keys
 * GetGlobalSettings returns and the HideZeroLines default. It also checks that a global setting
 * resolves to one row whatever login number it is built with.
 */
using System.Linq;
using Xunit;
using Zenlavo.Core.Api.Settings.ZENLAVOConnect;
using Zenlavo.Model.Flags;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.Tests.Settings
{
    [Collection("Database")]
    public class GlobalApiSettingsTests
    {
        [Fact]
        public void TheGlobalSettingsOfAnApplicationAreItsGlobalKindsOnly()
        {
            var settings = AbstractSetting.GetGlobalSettings(PosEqu.ZENLAVOConnectLicense);

            // The keys are sorted before comparing, so the order GetGlobalSettings returns them in
            // does not matter.
            Assert.Equal(new[] { "PropertyConnect.CombineLikeLines", "PropertyConnect.DomainUser", "PropertyConnect.HideBuildingUnit",
                "PropertyConnect.HideQuantitiesAndLineTotals", "PropertyConnect.HideZeroLines", "PropertyConnect.OrderType",
                "PropertyConnect.ShowPreferredTime", "PropertyConnect.StoreName" }, settings.Keys.OrderBy(k => k));
            // The value is false only while HideZeroLines holds its default, which ApiSettingTests
            // puts back after changing it.
            Assert.Equal("false", settings["PropertyConnect.HideZeroLines"].Value);
        }

        [Fact]
        public void AGlobalSettingIsOneRowWhateverTheLogin()
        {
            // Built with login numbers 5 and 9, both instances must still share one SeqNum.
            HideZeroLines first = new HideZeroLines((int)PosEqu.ZENLAVOConnectLicense, 5);
            HideZeroLines second = new HideZeroLines((int)PosEqu.ZENLAVOConnectLicense, 9);

            Assert.True(first.IsGlobal);
            Assert.Equal(first.SeqNum, second.SeqNum);
        }
    }
}
