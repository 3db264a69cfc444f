using System;
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class ECWebServiceSetupTests
    {
        /// <summary>A new setup saved with a new discovery entry loads back with that entry under it.</summary>
        [Fact]
        public void ANewSetupKeepsItsNewEntries()
        {
            ECWebServiceSetup setup = new ECWebServiceSetup { Supplier = "WS" + new Random().Next(100000, 999999), Active = true };
            setup.ECWebDiscovers.Add(new EC_WebDiscover { Method = "GetPrice", Active = true });
            Saved.Check(setup.Save(true));

            ECWebServiceSetup loaded = new ECWebServiceSetup(setup.SeqNum);

            Assert.Equal("GetPrice", loaded.ECWebDiscovers.Single().Method);
        }
    }
}
