using System.Linq;
using Xunit;
using Zenlavo.Model;

namespace Zenlavo.Tests
{
    /// <summary>Asserts that a save or delete succeeded, naming its validation and operation messages when not.</summary>
    internal static class Saved
    {
        public static void Check(OperationResponseList result)
        {
            Assert.False(result.IsError, result.ModelName + ": "
                + (result.IsValidationError ? result.Validation.Messages + " " : "")
                + string.Join("; ", result.Results.SelectMany(r => r.Value).Select(r => r.Name + " " + r.Message
                    + string.Concat(r.Exceptions.Select(e => " " + e.Message)))));
        }
    }
}
