/*
 * Saves two alerts deserialized from a client's JSON and reads them back by id. It checks that
 * each save assigns a distinct AlertID and that Detail, Username, Priority and AlertType come back
 * from the database unchanged.
 */
using Newtonsoft.Json;
using Xunit;
using Zenlavo.Core.Api.CMM;

namespace Zenlavo.Tests.Core
{
    [Collection("Database")]
    public class AlertTests
    {
        [Fact]
        public void EachSavedAlertGetsItsOwnIdAndIsReadBackByIt()
        {
            // alerts come in as a client's JSON
            Alert first = JsonConvert.DeserializeObject<Alert>("{\"Username\":\"AL\",\"AlertType\":\"CREDIT\",\"Detail\":\"Over limit\",\"Priority\":2}");
            // This alert gives no Priority, so only its Detail is checked when it is read back.
            Alert second = JsonConvert.DeserializeObject<Alert>("{\"Username\":\"AL\",\"AlertType\":\"CREDIT\",\"Detail\":\"Cheque returned\"}");

            Assert.True(first.Save());
            Assert.True(second.Save());

            Assert.NotEqual(first.AlertID, second.AlertID);
            Alert read = Alert.Get(first.AlertID);
            Assert.Equal(("Over limit", "AL", (byte)2, "CREDIT"), (read.Detail, read.Username, read.Priority, read.AlertType));
            Assert.Equal("Cheque returned", Alert.Get(second.AlertID).Detail);
        }
    }
}
