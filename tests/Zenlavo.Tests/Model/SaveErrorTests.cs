using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;
using Zenlavo.Database;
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
            // The private static connection string is read through reflection so it can be swapped
            // and then restored.
            FieldInfo field = typeof(DbLogon).GetField("_connectionString", BindingFlags.NonPublic | BindingFlags.Static);
            string connectionString = (string)field.GetValue(null);

            // A port just freed by a listener has nothing listening on it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            SqlConnectionStringBuilder closed = new SqlConnectionStringBuilder(connectionString)
            {
                DataSource = "127.0.0.1," + port,
                ConnectTimeout = 2
            };

            OperationResponseList result;
            field.SetValue(null, closed.ConnectionString);
            try
            {
                result = new AdSource { Source = "UNREACHABLE" }.Save();
            }
            finally
            {
                // Restoring in finally keeps later tests in the collection on the real database,
                // even if Save throws.
                field.SetValue(null, connectionString);
            }

            Assert.NotNull(result);
            // A record never saved is reported as an Insert, even when the connection fails.
            Assert.Equal(ModelOperation.Insert, result.Operation);
            Assert.True(result.IsError);
            Assert.True(result.IsException);
        }
    }
}
