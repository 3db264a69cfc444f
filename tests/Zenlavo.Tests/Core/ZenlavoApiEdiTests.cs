/*
 * Calls three EDI routines of ZenlavoApi with a user name. Each must return a message that names
 * the routine, DbLogon.ZenlavoDir and that user, and states that nothing was processed.
 */
using Xunit;
using Zenlavo.Core.Api;
using Zenlavo.Database;

namespace Zenlavo.Tests.Core
{
    [Collection("Database")]
    public class ZenlavoApiEdiTests
    {
        [Fact]
        public void TheEdiRoutinesAreHandedTheZenlavoFolderAndTheUser()
        {
            string called = " is not available in this stand-in (ZENLAVO folder \"" + DbLogon.ZenlavoDir + "\", user \"EDIUSER\"); nothing was processed";

            Assert.Equal("EC_PROCESSDOCS" + called, ZenlavoApi.ProcessDocs("EDIUSER"));
            Assert.Equal("EC_PROCESSINBOUND850" + called, ZenlavoApi.ProcessInbound850("EDIUSER"));
            Assert.Equal("EC_DIS_TIMEEVENTCODE" + called, ZenlavoApi.Dis_TimeEventCode("EDIUSER"));
        }
    }
}
