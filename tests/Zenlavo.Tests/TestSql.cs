using System;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Zenlavo.Database;

namespace Zenlavo.Tests
{
    /// <summary>
    /// Runs a test's own SQL with @P1, @P2 ... bound to the values in turn; a failing statement
    /// throws.
    /// </summary>
    internal static class TestSql
    {
        public static void Execute(string sql, params object[] values)
        {
            using (SqlCommand cmd = Command(sql, values))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The statement's result as an int; a statement with no result throws.</summary>
        public static int Scalar(string sql, params object[] values)
        {
            using (SqlCommand cmd = Command(sql, values))
            {
                object result = cmd.ExecuteScalar();
                if (result == null || result is DBNull)
                {
                    throw new InvalidOperationException("No result from: " + sql);
                }
                return Convert.ToInt32(result);
            }
        }

        /// <summary>Runs the insert and returns the identity it made.</summary>
        public static int Insert(string sql, params object[] values) => Scalar(sql + "; SELECT CAST(SCOPE_IDENTITY() AS INT)", values);

        /// <summary>
        /// Runs the call with the library's connection pointed at a port with nothing listening on
        /// it, and puts the connection back afterwards.
        /// </summary>
        public static T Unreachable<T>(Func<T> call)
        {
            FieldInfo field = typeof(DbLogon).GetField("_connectionString", BindingFlags.NonPublic | BindingFlags.Static);
            string connectionString = (string)field.GetValue(null);

            // A port just freed by a listener has nothing listening on it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            field.SetValue(null, new SqlConnectionStringBuilder(connectionString) { DataSource = "127.0.0.1," + port, ConnectTimeout = 2 }.ConnectionString);
            try
            {
                return call();
            }
            finally
            {
                field.SetValue(null, connectionString);
            }
        }

        private static SqlCommand Command(string sql, object[] values)
        {
            SqlCommand cmd = DbLogon.SqlCommand;
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@P" + (i + 1), values[i] ?? DBNull.Value);
            }
            return cmd;
        }
    }
}
