using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class SpecialChargeAndWindowTakeoffTests
    {
        /// <summary>Type, StdDdct, ChargePerPlan and QtyType are bit columns; a saved special charge loads back with them set.</summary>
        [Fact]
        public void ASpecialChargeLoadsBack()
        {
            VSpecialCharges charge = new VSpecialCharges { ProjectID = 34, Description = "HAUL AWAY", Type = true, StdDdct = false, ChargePerPlan = true, QtyType = true };
            Saved.Check(charge.Save(true));

            VSpecialCharges loaded = VSpecialCharges.Get(charge.SCID);
            Assert.NotNull(loaded);
            Assert.True(loaded.Type);
            Assert.False(loaded.StdDdct);
            Assert.True(loaded.ChargePerPlan);
            Assert.True(loaded.QtyType);
        }

        /// <summary>Area and Elevation are nvarchar; upper-case text outside the code page is stored as written, on insert and on update.</summary>
        [Fact]
        public void AWindowTakeoffKeepsItsAreaAndElevationText()
        {
            VWindowTakeoff takeoff = new VWindowTakeoff { ProjectID = 34, Area = "KÜCHE Ω 客厅", Elevation = "СЕВЕР" };
            Saved.Check(takeoff.Save(true));
            Assert.Equal("KÜCHE Ω 客厅", VWindowTakeoff.Get(takeoff.WindowID).Area);

            takeoff.Area = "SALÓN 寝室";
            takeoff.Elevation = "ЮГ";
            Saved.Check(takeoff.Save(true));
            VWindowTakeoff loaded = VWindowTakeoff.Get(takeoff.WindowID);
            Assert.Equal("SALÓN 寝室", loaded.Area);
            Assert.Equal("ЮГ", loaded.Elevation);
        }
    }
}
