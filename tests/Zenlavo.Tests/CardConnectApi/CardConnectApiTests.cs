/*
 * Runs the CardConnect credit-card client against an in-process stub gateway. Each test instance
 * registers a fresh merchant on its own stub and saves a store carrying that merchant's
 * credentials. It then points the system payment settings at the stub. The tests cover charge,
 * refund, decline, void and inquiry through real HTTP calls, and expect a timeout or an error
 * reply to come back as null.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenlavo.CardConnectApi;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Stubs.Services;

namespace Zenlavo.Tests.CardConnectApi
{
    [Collection("Database")]
    public class CardConnectApiTests : IDisposable
    {
        private const string Token = "9418594164541111";
        /// <summary>
        /// The expiry is two years ahead as month and two-digit year, so the card never reads as
        /// expired.
        /// </summary>
        private static readonly string Expiry = DateTime.Today.AddYears(2).ToString("MMyy");
        private readonly CardGateway gateway = new CardGateway(500m);
        private readonly Store store;

        public CardConnectApiTests()
        {
            // The shared HTTP client timeout is kept at three seconds, so the silent-gateway test
            // ends quickly.
            if (HttpFactory.Get().Timeout != TimeSpan.FromSeconds(3))
            {
                HttpFactory.Get().Timeout = TimeSpan.FromSeconds(3);
            }
            string merchId = Guid.NewGuid().ToString("N").Substring(0, 12);
            gateway.AddMerchant(merchId, "api" + merchId, "secret");
            // The store number is one above every existing one, or 65 when no stores exist. The
            // store carries the new merchant's id, user name and password.
            Store made = new Store { StoreNumber = Store.List(false).Select(s => s.StoreNumber).DefaultIfEmpty(64).Max() + 1, StoreName = "CARD " + merchId, MerID = merchId, MerUserName = "api" + merchId, MerPW = "secret" };
            Assert.False(made.Save().IsError);
            store = Store.Get(made.SeqNum);
            // This is a global setting. Setting it in each test's constructor undoes the change
            // the silent-gateway test makes.
            DbLogon.SystemConfiguration.PaymentSettings.GatewayUrl = gateway.Url;
        }

        public void Dispose()
        {
            gateway.Dispose();
        }

        /// <summary>
        /// Each use gets a client from the factory for the CardConnect processor.
        /// </summary>
        private static ICreditCardApi Api => CreditCardServiceFactory.Get(CreditCardProcessor.CardConnect);

        [Fact]
        public void ACardIsChargedAndRefunded()
        {
            ICreditCardResponse charge = Api.AuthorizeAndCapturePayment(Token, Expiry, "30301", "120.50", "N", "N", "1001", store);
            Assert.Equal("A", charge.RespStat);

            RefundResponse refund = Api.Refund(store, charge.RetRef, "120.50", "1001");
            Assert.True(refund.IsSuccess);
            // The refund gets its own retrieval reference, and afterwards the charge can no longer
            // be refunded.
            Assert.NotEqual(charge.RetRef, refund.retref);
            Assert.Equal("N", Api.Inquire(store, charge.RetRef).Refundable);
        }

        [Fact]
        public void DeclinesComeBackAsRepliesThatAreNotSuccesses()
        {
            // Over the card's credit: declined, and nothing to refund.
            ICreditCardResponse declined = Api.AuthorizeAndCapturePayment(Token, Expiry, "30301", "900.00", "N", "N", "1002", store);
            Assert.Equal("C", declined.RespStat);
            Assert.False(Api.Refund(store, declined.RetRef, "900.00", "1002").IsSuccess);

            // An authorisation alone is not captured: it cannot be refunded, only voided.
            ICreditCardResponse auth = Api.Authorize(Token, Expiry, "30301", "40.00", "N", "N", "1003", store);
            Assert.Equal("A", auth.RespStat);
            Assert.False(Api.Refund(store, auth.RetRef, "40.00", "1003").IsSuccess);
            Assert.True(Api.Void(store, auth.RetRef, "40.00").IsSuccess);
        }

        /// <summary>A card security code goes out as it was given, its leading zero kept; an unset one goes out as no code, not 0.</summary>
        [Fact]
        public void AnAuthorizeAndCaptureRequestSendsTheSecurityCodeAsGiven()
        {
            // The request goes through JSON both ways, so the check covers how it is read as well
            // as how it is written.
            JObject given = JObject.Parse(JsonConvert.SerializeObject(JsonConvert.DeserializeObject<AuthorizeAndCaptureRequest>("{\"CVV2\":\"012\"}")));
            JObject unset = JObject.Parse(JsonConvert.SerializeObject(new AuthorizeAndCaptureRequest()));

            Assert.Equal(("012", JTokenType.Null), ((string)given["CVV2"], unset["CVV2"].Type));
        }

        [Fact]
        public void AGatewayThatNeverAnswersTimesOutToNull()
        {
            // Port 0 lets the system pick a free port. The listener takes connections but never
            // answers, so the client has to time out.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                DbLogon.SystemConfiguration.PaymentSettings.GatewayUrl = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port;
                Stopwatch watch = Stopwatch.StartNew();
                Assert.Null(Api.Authorize(Token, Expiry, "30301", "10.00", "N", "N", "1006", store));
                // The bound is loose on purpose: with the three-second timeout set in the
                // constructor, the call ends long before it.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30));
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void AnErrorStatusComesBackAsNull()
        {
            // The password is changed only on this in-memory store, so the stub rejects the
            // credentials while the stored row stays as saved.
            store.MerPW = "wrong";
            Assert.Null(Api.AuthorizeAndCapturePayment(Token, Expiry, "30301", "10.00", "N", "N", "1007", store));
        }
    }
}
