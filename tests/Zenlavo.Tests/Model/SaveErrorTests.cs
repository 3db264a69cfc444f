/*
 * The save runs inside TestSql.Unreachable and hands back an OperationResponseList instead of
 * throwing. That list must report an Insert that failed with an exception.
 */
using Xunit;
using Zenlavo.Model;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class SaveErrorTests
    {
        [Fact]
        public void SaveReturnsTheErrorWhenTheDatabaseCannotBeReached()
        {
            OperationResponseList result = TestSql.Unreachable(() => new AdSource { Source = "UNREACHABLE" }.Save());

            Assert.NotNull(result);
            Assert.Equal(ModelOperation.Insert, result.Operation);
            Assert.True(result.IsError);
            Assert.True(result.IsException);
        }
    }
}
