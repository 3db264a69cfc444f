/*
 * Drives the Bolt card terminal API against stub gateway and terminal services: listing terminals,
 * opening a session, authorising a presented card and a keyed card, and releasing the terminal.
 * xUnit builds a new instance for each test. Each test therefore gets its own random merchant, a
 * store holding that merchant's credentials, and the system terminal URL pointed at the stub.
 * Dispose shuts both stubs down.
 */
using System;
using System.Linq;
using Xunit;
using Zenlavo.CardConnectApi;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Stubs.Services;

namespace Zenlavo.Tests.CardConnectApi
{
    [Collection("Database")]
    public class BoltTerminalApiTests : IDisposable
    {
        private const string Hsn = "C032UQ03960001";
        private const string Card = "9418594164541111";
        /// <summary>
        /// Two years ahead in month-year form, so the card is not expired when presented.
        /// </summary>
        private static readonly string Expiry = DateTime.Today.AddYears(2).ToString("MMyy");
        private readonly CardGateway gateway = new CardGateway(500m);
        private readonly CardTerminal terminals;
        private readonly Store store;

        public BoltTerminalApiTests()
        {
            // Set only when it differs, which leaves an already-configured client alone.
            if (HttpFactory.Get().Timeout != TimeSpan.FromSeconds(3))
            {
                HttpFactory.Get().Timeout = TimeSpan.FromSeconds(3);
            }
            // Twelve hex characters from a new GUID keep the merchant, API user and store name
            // apart from those of other runs.
            string merchId = Guid.NewGuid().ToString("N").Substring(0, 12);
            gateway.AddMerchant(merchId, "api" + merchId, "secret");
            terminals = new CardTerminal(gateway).AddMerchant(merchId, "api" + merchId, "secret").AddTerminal(merchId, Hsn, "A920");
            // The store number is one above the highest existing number, or 65 when there are
            // none.
            Store made = new Store { StoreNumber = Store.List(false).Select(s => s.StoreNumber).DefaultIfEmpty(64).Max() + 1, StoreName = "TERMINAL " + merchId, MerID = merchId, MerUserName = "api" + merchId, MerPW = "secret" };
            Assert.False(made.Save().IsError);
            // Re-read so the tests work with the store as saved.
            store = Store.Get(made.SeqNum);
            DbLogon.SystemConfiguration.PaymentSettings.TerminalUrl = terminals.Url;
        }

        public void Dispose()
        {
            terminals.Dispose();
            gateway.Dispose();
        }

        private static ICreditCardTerminalApi Bolt => CreditCardTerminalFactory.Get(CreditCardTerminalType.Bolt);

        [Fact]
        public void ATerminalIsConnectedTakesTwoCardsAndIsReleased()
        {
            Assert.Equal(Hsn, Bolt.ListTerminals(store).terminalData.Single().hsn);
            ConnectBoltServerResponse session = Bolt.ConnectToServer(Hsn, store, "");
            Assert.False(session.IsError);

            terminals.PresentCard(Hsn, Card, Expiry);
            AuthCardResponse inserted = Bolt.AuthCard(Hsn, session.SessionKey, store, "25.00", "3001", store);
            Assert.Equal("A", inserted.respstat);

            // Keyed in for more than the card has left: declined.
            terminals.PresentCard(Hsn, Card, Expiry);
            AuthManualResponse keyed = Bolt.AuthManual(store, Hsn, "500.00", "3002", session.SessionKey, store);
            Assert.False(keyed.IsError);
            Assert.Equal("C", keyed.respstat);

            // An empty string back means the release went through; compare the null returned for a
            // stale key in the next test.
            Assert.Equal("", Bolt.DisconnectFromBoltServer(store, Hsn, session.SessionKey));
        }

        [Fact]
        public void RefusalsComeBackAsErrorsInsideTheResponse()
        {
            ConnectBoltServerResponse first = Bolt.ConnectToServer(Hsn, store, "");
            // A second plain connect is refused while the first session holds the terminal;
            // passing true forces a new session.
            Assert.True(Bolt.ConnectToServer(Hsn, store, "").IsError);
            ConnectBoltServerResponse forced = Bolt.ConnectToServer(Hsn, store, "", true);
            Assert.False(forced.IsError);

            // The forced session took the terminal: the first key no longer works.
            terminals.PresentCard(Hsn, Card, Expiry);
            AuthCardResponse stale = Bolt.AuthCard(Hsn, first.SessionKey, store, "10.00", "3003", store);
            Assert.True(stale.IsError);
            Assert.NotEqual("", stale.errorResponse.errorMessage);
            Assert.Null(Bolt.DisconnectFromBoltServer(store, Hsn, first.SessionKey));
        }
    }
}
