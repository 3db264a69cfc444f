using System;
using System.IO;
using Xunit;
using Zenlavo.Database;

namespace Zenlavo.Tests
{
    /// <summary>
    /// Starts the library once per test run, as a program does, against the database that
    /// ZENLAVO_CONNECTION names (tests/run points it at the SQL Server stand-in).
    /// </summary>
    public sealed class DatabaseFixture
    {
        public const string User = "zentest";
        private static readonly object Gate = new object();

        public DatabaseFixture()
        {
            lock (Gate)
            {
                if (!DbLogon.IsInitialized)
                {
                    string dir = Path.Combine(Path.GetTempPath(), "zenlavo-tests");
                    Directory.CreateDirectory(dir);
                    DbLogon.InitDatabase(User, dir);
                }
            }
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
