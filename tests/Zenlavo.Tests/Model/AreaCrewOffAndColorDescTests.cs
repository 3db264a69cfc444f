using System;
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class AreaCrewOffAndColorDescTests
    {
        /// <summary>Diagonal and Completed are bit columns; a saved area loads back with them set.</summary>
        [Fact]
        public void AnAreaLoadsBack()
        {
            YArea area = new YArea { HomeBuyerID = new Random().Next(100000, 999999), Diagonal = true, Completed = true };
            Saved.Check(area.Save());

            YArea loaded = YArea.Get(area.AreaId);
            Assert.NotNull(loaded);
            Assert.True(loaded.Diagonal && loaded.Completed);
        }

        /// <summary>A crew's off days are listed from today on, like the all-crews ones.</summary>
        [Fact]
        public void ACrewsPastOffDayIsNotListed()
        {
            string crew = "M36 CREW " + new Random().Next(100000, 999999);
            Saved.Check(new XCRWOFF { CrewOffType = CrewOffType.CrewSpecific, CrewName = crew, OffDate = Date.Now.AddDays(-30), Description = "PAST" }.Save());
            Saved.Check(new XCRWOFF { CrewOffType = CrewOffType.CrewSpecific, CrewName = crew, OffDate = Date.Now.AddDays(30), Description = "NEXT" }.Save());

            Assert.Equal(new[] { "NEXT" }, XCRWOFF.Get(crew).Where(o => o.CrewName.Trim() == crew).Select(o => o.Description.Trim()));
        }

        /// <summary>Two new colour descriptions are saved one after the other under their own keys.</summary>
        [Fact]
        public void TwoColourDescriptionsAreSaved()
        {
            ihColorDesc first = new ihColorDesc { PRIVATECOLOR = "M36 SAND" };
            Saved.Check(first.Save());
            ihColorDesc second = new ihColorDesc { PRIVATECOLOR = "M36 SLATE" };
            Saved.Check(second.Save());

            Assert.NotEqual(first.COLORSEQNUM, second.COLORSEQNUM);
        }
    }
}
