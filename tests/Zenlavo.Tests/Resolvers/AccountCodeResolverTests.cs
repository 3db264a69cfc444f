/*
 * Checks that GetAccountCodesDct returns only the requested account codes. Each code maps to the
 * code and account name joined by " - ".
 */
using System.Collections.Generic;
using Xunit;
using Zenlavo.Resolvers;

namespace Zenlavo.Tests.Resolvers
{
    [Collection("Database")]
    public class AccountCodeResolverTests
    {
        [Fact]
        public void AListOfCodesResolvesOnlyThoseAccountsToCodeAndName()
        {
            // 612400 is created but not asked for, so it must be absent from the result.
            TestData.Ledger("612300", "612400", "612500");

            Dictionary<string, string> accounts = AccountCodeResolver.GetAccountCodesDct(new List<string> { "612300", "612500" });

            Assert.Equal(new Dictionary<string, string> { { "612300", "612300 - ACCOUNT 612300" }, { "612500", "612500 - ACCOUNT 612500" } }, accounts);
        }
    }
}
