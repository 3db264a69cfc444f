using Xunit;
using Zenlavo.Model.Query;

namespace Zenlavo.Tests.Model
{
    public class ParameterNamesTests
    {
        /// <summary>The ship-to and sold-to keys travel under names of their own, so neither overwrites the other.</summary>
        [Fact]
        public void AShipToKeyDoesNotOverwriteTheSoldToKey()
        {
            QueryParameters parameters = new QueryParameters();
            parameters.AddParameter(ParameterNames.SOLDTO_SEQNUM, 5);
            parameters.AddParameter(ParameterNames.SHIPTO_SEQNUM, 9);

            Assert.Equal(5, parameters.GetParameter(ParameterNames.SOLDTO_SEQNUM, 0));
            Assert.Equal(9, parameters.GetParameter(ParameterNames.SHIPTO_SEQNUM, 0));
        }
    }
}
