using System;
using System.Data.SqlClient;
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
