/*
 * Exercises the request log kept by RequestEntity: inserting, updating, finding one request by
 * message and listing by store and day. xUnit makes a new instance for each test, so the
 * constructor calls Init with the connection from ZENLAVO_CLOUD_STORAGE before every test. Each
 * instance also takes a random store value, which keeps rows from other tests and runs out of its
 * listings.
 */
using System;
using System.Linq;
using Xunit;
using Zenlavo.Core.Api.Rest;

namespace Zenlavo.Tests.Core
{
    /// <summary>
    /// The API request log in Azure table storage: tests/run starts Azurite's table service and
    /// hands its connection, the value of the CloudStorage setting, in ZENLAVO_CLOUD_STORAGE.
    /// </summary>
    public class RequestEntityTests
    {
        private readonly string store = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public RequestEntityTests()
        {
            RequestEntity.Init(Environment.GetEnvironmentVariable("ZENLAVO_CLOUD_STORAGE"));
        }

        [Fact]
        public void RequestsAreLoggedOnceUpdatedAndListedForTheirStoreAndDay()
        {
            RequestEntity first = RequestEntity.InsertRequestEntity(new RequestEntity("127.0.0.1", "MSG-1", store, "Basic x", "orders", "GET", "{\"page\":1}"));
            Assert.NotNull(RequestEntity.InsertRequestEntity(new RequestEntity("127.0.0.2", "MSG-2", store, "Basic y", "customers", "POST", "{}")));
            // A second insert with the same message id and store returns null instead of replacing
            // the first. Its empty Parameters therefore never reach the stored row, which is
            // checked below.
            Assert.Null(RequestEntity.InsertRequestEntity(new RequestEntity("127.0.0.1", "MSG-1", store, "Basic x", "orders", "GET", "{}")));

            first.StatusCode = 200;
            first.Processed = true;
            Assert.NotNull(RequestEntity.UpdateRequestEntity(first));

            // The newest request is listed first: MSG-2 before MSG-1.
            Assert.Equal(new[] { "MSG-2", "MSG-1" }, RequestEntity.FindRequestEntities(store, DateTime.Now).Select(e => e.MessageId));
            RequestEntity read = RequestEntity.FindRequestEntity("MSG-1", store, DateTime.Now);
            Assert.Equal(200, read.StatusCode);
            Assert.True(read.Processed);
            Assert.Equal("{\"page\":1}", read.Parameters);
        }

        [Fact]
        public void AnUpdateFromAStaleCopyIsRefused()
        {
            RequestEntity.InsertRequestEntity(new RequestEntity("127.0.0.1", "MSG-3", store, "Basic x", "orders", "GET", "{}"));
            RequestEntity mine = RequestEntity.FindRequestEntity("MSG-3", store, null);
            // Both copies are read before either update. Once mine is saved, stale still holds the
            // older version, so its update returns null and the stored status stays 200.
            RequestEntity stale = RequestEntity.FindRequestEntity("MSG-3", store, null);

            mine.StatusCode = 200;
            Assert.NotNull(RequestEntity.UpdateRequestEntity(mine));
            stale.StatusCode = 404;
            Assert.Null(RequestEntity.UpdateRequestEntity(stale));
            Assert.Equal(200, RequestEntity.FindRequestEntity("MSG-3", store, null).StatusCode);
        }
    }
}
