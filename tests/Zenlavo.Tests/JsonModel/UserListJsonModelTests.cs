/*
 * Checks, against the test database, that the user JSON model leaves out the access token and its
 * expiry. Generating a model from that JSON keeps the stored values rather than blanking them.
 */
using Newtonsoft.Json;
using Xunit;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.JsonModel
{
    [Collection("Database")]
    public class UserListJsonModelTests
    {
        /// <summary>A user's JSON leaves out the access token and its expiry, and saving it back keeps the stored ones.</summary>
        [Fact]
        public void AUsersJsonCarriesNoAccessTokenAndKeepsTheStoredOneOnTheWayBack()
        {
            UserList user = new UserList { User = "ULJ-TOKEN", FullName = "TOKEN TESS", Token = "ULJ-SECRET-TOKEN", TokenExpire = "20311231" };
            Saved.Check(user.Save(true));

            string json = JsonConvert.SerializeObject(new UserListJsonModel(UserList.Get(user.SeqNum)));
            Assert.DoesNotContain("ULJ-SECRET-TOKEN", json);
            Assert.DoesNotContain("20311231", json);

            // The JSON carries neither the token nor its expiry, so both come from the stored row,
            // and the full name still comes through.
            UserList back = JsonConvert.DeserializeObject<UserListJsonModel>(json).GenerateModel();
            Assert.Equal(new[] { "TOKEN TESS", "ULJ-SECRET-TOKEN", "20311231" }, new[] { back.FullName, back.Token, back.TokenExpire });
        }
    }
}
