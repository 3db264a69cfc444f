using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using Zenlavo.Model.Types;

namespace Zenlavo.Utility
{
    /// <summary>
    /// Parameter binding, execution and typed reading for the commands DbLogon hands out. The
    /// members are extension methods, so callers write either SqlHelper.M(cmd, ...) or cmd.M(...).
    /// The ...WithErrorReporting forms never throw: failures come back in the SqlResponse.
    /// </summary>
    public static class SqlHelper
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SqlHelper).FullName);

        #region Parameters

        public static void AddWithValue(this SqlCommand cmd, string parameterName, SqlDbType type, int size, object value)
        {
            cmd.Parameters.Add(parameterName, type, size).Value = value ?? DBNull.Value;
        }

        public static void AddWithValue(this SqlCommand cmd, string parameterName, SqlDbType type, object value)
        {
            cmd.Parameters.Add(parameterName, type).Value = value ?? DBNull.Value;
        }

        public static void AddWithValue(this SqlCommand cmd, string parameterName, object value)
        {
            cmd.Parameters.AddWithValue(parameterName, value ?? DBNull.Value);
        }

        /// <summary>
        /// Dates are kept as yyyyMMdd text in NOT NULL columns, so no date is stored as an empty
        /// string (Date.DateFromString reads it back as null).
        /// </summary>
        public static void AddWithValue(this SqlCommand cmd, string parameterName, Date value)
        {
            cmd.Parameters.Add(parameterName, SqlDbType.VarChar, 8).Value = value == null ? "" : value.ToString();
        }

        /// <summary>
        /// Date columns kept as integers: Clarion day numbers when asClarionStandardDate, else
        /// yyyyMMdd; no date is 0, which Date.DateFromInt reads back as null.
        /// </summary>
        public static void AddWithValue(this SqlCommand cmd, string parameterName, Date value, bool asClarionStandardDate)
        {
            cmd.Parameters.Add(parameterName, SqlDbType.Int).Value =
                value == null ? 0 : (asClarionStandardDate ? value.ToClarionInt() : value.ToZenlavoInt());
        }

        /// <summary>
        /// Times are kept as their centisecond text (Time.ToString); no time is an empty string.
        /// </summary>
        public static void AddWithValue(this SqlCommand cmd, string parameterName, Time value)
        {
            cmd.Parameters.Add(parameterName, SqlDbType.VarChar, 10).Value = value == null ? "" : value.ToString();
        }

        public static void AddWithValue(this SqlCommand cmd, string parameterName, byte[] value, int size)
        {
            cmd.Parameters.Add(parameterName, SqlDbType.VarBinary, size).Value = (object)value ?? DBNull.Value;
        }

        /// <summary>
        /// Binds the value for a LIKE test: anywhere in the column, or at its start when
        /// startsWith is set.
        /// </summary>
        public static void AddWithLikeValue(this SqlCommand cmd, string parameterName, string value, bool startsWith = false)
        {
            cmd.Parameters.AddWithValue(parameterName, (startsWith ? "" : "%") + (value ?? "") + "%");
        }

        public static string AddLikeToTerm(string term)
        {
            return "%" + (term ?? "") + "%";
        }

        /// <summary>
        /// Appends "[AND ]column [NOT ]IN (@p_0,@p_1,...)" with one parameter per value. An empty
        /// list adds no filter (the report callers pass their whole, possibly empty, lists).
        /// Without prependAnd, AND is still written when the text so far ends in a condition
        /// rather than in WHERE, AND, OR or "(".
        /// </summary>
        public static void AddSqlInClause<T>(this SqlCommand cmd, string parameterPrefix, string columnName, List<T> values, bool prependAnd = false, bool notIn = false)
        {
            if (values != null && values.Count > 0)
            {
                prependAnd = prependAnd || !Regex.IsMatch(cmd.CommandText ?? "", @"(^|\bWHERE|\bAND|\bOR|\()\s*$", RegexOptions.IgnoreCase);
                cmd.CommandText += (prependAnd ? " AND " : " ") + columnName + (notIn ? " NOT IN " : " IN ") + AddParameterList(cmd, parameterPrefix, values) + " ";
            }
        }

        /// <summary>
        /// Replaces the placeholder parameterName in the command text (as in "IN @Stores") by a
        /// parenthesised list of one parameter per value. It is replaced where it ends, not inside a
        /// longer name, and also where the text runs it into a set operator ("IN @STOREUNION
        /// SELECT ...").
        /// </summary>
        public static void InlineAddCommaDelimitedList<T>(this SqlCommand cmd, string parameterName, List<T> values)
        {
            string list = (values == null || values.Count == 0) ? "(NULL)" : AddParameterList(cmd, parameterName, values);
            cmd.CommandText = Regex.Replace(cmd.CommandText, Regex.Escape(parameterName) + @"(?:(?![\w@#$])|(?=(?:UNION|EXCEPT|INTERSECT)\b))", list.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        private static string AddParameterList<T>(SqlCommand cmd, string parameterPrefix, List<T> values)
        {
            string prefix = "@" + (parameterPrefix ?? "").TrimStart('@') + "_";
            int first = cmd.Parameters.Count;
            StringBuilder sb = new StringBuilder("(");
            for (int i = 0; i < values.Count; i++)
            {
                string name = prefix + (first + i);
                sb.Append(i == 0 ? "" : ",").Append(name);
                cmd.Parameters.AddWithValue(name, (object)values[i] ?? DBNull.Value);
            }
            return sb.Append(")").ToString();
        }

        #endregion

        #region Execution

        public static SqlDataReader ExecuteReader(this SqlCommand cmd)
        {
            try
            {
                return cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                LOG.Error(ex, DumpSqlCommand(cmd));
                throw;
            }
        }

        /// <summary>
        /// The first column of the first row converted to T; no row, NULL or a failure gives
        /// defaultValue.
        /// </summary>
        public static T ExecuteScalar<T>(this SqlCommand cmd, T defaultValue = default(T))
        {
            try
            {
                return Utilities.ConvertType(cmd.ExecuteScalar(), defaultValue);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, DumpSqlCommand(cmd));
                return defaultValue;
            }
        }

        /// <summary>
        /// The first column of every row converted to T (defaultValue for NULL); empty on failure.
        /// </summary>
        public static List<T> ExecuteList<T>(this SqlCommand cmd, T defaultValue)
        {
            List<T> list = new List<T>();
            try
            {
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        list.Add(Utilities.ConvertType(rs.GetValue(0), defaultValue));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, DumpSqlCommand(cmd));
                list.Clear();
            }
            return list;
        }

        public static bool ExecuteNonQuery(this SqlCommand cmd)
        {
            return !ExecuteNonQueryWithErrorReporting(cmd).IsError;
        }

        public static bool ExecuteInsert(this SqlCommand cmd)
        {
            return ExecuteNonQuery(cmd);
        }

        public static bool ExecuteDelete(this SqlCommand cmd)
        {
            return ExecuteNonQuery(cmd);
        }

        public static bool ExecuteTableCreateDelete(this SqlCommand cmd)
        {
            return ExecuteNonQuery(cmd);
        }

        public static bool ExecuteCursor(this SqlCommand cmd)
        {
            return ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// True when the statement ran and, if expectedRowsAffected is given, touched that many
        /// rows.
        /// </summary>
        public static bool ExecuteUpdate(this SqlCommand cmd, int? expectedRowsAffected = null)
        {
            return !ExecuteUpdateWithErrorReporting(cmd, expectedRowsAffected).IsError;
        }

        /// <summary>
        /// The new identity, or 0 when the insert failed.
        /// </summary>
        public static int ExecuteInsertWithIdentity(this SqlCommand cmd)
        {
            SqlResponse response = ExecuteInsertWithIdentityWithErrorReporting(cmd);
            return response.IsError ? 0 : response.Identity;
        }

        public static SqlResponse ExecuteNonQueryWithErrorReporting(this SqlCommand cmd)
        {
            SqlResponse response = new SqlResponse();
            try
            {
                response.RowCount = cmd.ExecuteNonQuery();
                response.IsError = false;
            }
            catch (Exception ex)
            {
                LOG.Error(ex, DumpSqlCommand(cmd));
                response.Exception = ex;
            }
            return response;
        }

        public static SqlResponse ExecuteInsertWithErrorReporting(this SqlCommand cmd)
        {
            return ExecuteNonQueryWithErrorReporting(cmd);
        }

        public static SqlResponse ExecuteDeleteWithErrorReporting(this SqlCommand cmd)
        {
            return ExecuteNonQueryWithErrorReporting(cmd);
        }

        /// <summary>
        /// A row count other than expectedRowsAffected, as when another user changed or deleted
        /// the row first, is an error without an exception.
        /// </summary>
        public static SqlResponse ExecuteUpdateWithErrorReporting(this SqlCommand cmd, int? expectedRowsAffected = null, Utilities.VerbosityLevel commandVerbosity = Utilities.VerbosityLevel.NONE)
        {
            if (commandVerbosity == Utilities.VerbosityLevel.COMMANDS)
            {
                LOG.Info(DumpSqlCommand(cmd));
            }
            SqlResponse response = ExecuteNonQueryWithErrorReporting(cmd);
            if (!response.IsError && expectedRowsAffected.HasValue && response.RowCount != expectedRowsAffected.Value)
            {
                response.IsError = true;
            }
            return response;
        }

        /// <summary>
        /// Runs the insert and reads back the identity it created into Identity and LongIdentity.
        /// </summary>
        public static SqlResponse ExecuteInsertWithIdentityWithErrorReporting(this SqlCommand cmd)
        {
            return ExecuteWithTrailingSelect(cmd, "SELECT CAST(SCOPE_IDENTITY() AS BIGINT)");
        }

        /// <summary>
        /// Runs the insert or update of a table keyed by its rowversion and reads back the row's
        /// new rowversion (the database's last one) into LongIdentity.
        /// </summary>
        public static SqlResponse ExecuteInsertUpdateWithRowVerWithErrorReporting(this SqlCommand cmd)
        {
            return ExecuteWithTrailingSelect(cmd, "SELECT CAST(@@DBTS AS BIGINT)");
        }

        private static SqlResponse ExecuteWithTrailingSelect(SqlCommand cmd, string select)
        {
            SqlResponse response = new SqlResponse();
            string text = cmd.CommandText;
            try
            {
                cmd.CommandText = text + "; " + select;
                object value = cmd.ExecuteScalar();
                response.LongIdentity = Utilities.ConvertType<long>(value, 0);
                response.Identity = (int)response.LongIdentity;
                response.RowCount = 1;
                response.IsError = false;
            }
            catch (Exception ex)
            {
                LOG.Error(ex, DumpSqlCommand(cmd));
                response.Exception = ex;
            }
            finally
            {
                cmd.CommandText = text;
            }
            return response;
        }

        #endregion

        #region Reading

        public static DateTime? GetNullableDate(this SqlDataReader rs, int i)
        {
            return rs.IsDBNull(i) ? (DateTime?)null : rs.GetDateTime(i);
        }

        /// <summary>
        /// The smallest date SQL Server stores, or below, stands for no date.
        /// </summary>
        public static DateTime? GetNullableDate(DateTime value)
        {
            return value <= System.Data.SqlTypes.SqlDateTime.MinValue.Value ? (DateTime?)null : value;
        }

        public static string GetNullableString(this SqlDataReader rs, int i)
        {
            return rs.IsDBNull(i) ? null : Convert.ToString(rs.GetValue(i));
        }

        public static int? GetNullableInt(this SqlDataReader rs, int i)
        {
            return rs.IsDBNull(i) ? (int?)null : Convert.ToInt32(rs.GetValue(i));
        }

        public static short? GetNullableSmallInt(this SqlDataReader rs, int i)
        {
            return rs.IsDBNull(i) ? (short?)null : Convert.ToInt16(rs.GetValue(i));
        }

        public static byte? GetNullableTinyInt(this SqlDataReader rs, int i)
        {
            return rs.IsDBNull(i) ? (byte?)null : Convert.ToByte(rs.GetValue(i));
        }

        public static double? GetNullableDouble(this SqlDataReader rs, int i)
        {
            return rs.IsDBNull(i) ? (double?)null : Convert.ToDouble(rs.GetValue(i));
        }

        public static float? GetNullableFloat(this SqlDataReader rs, int i)
        {
            return rs.IsDBNull(i) ? (float?)null : Convert.ToSingle(rs.GetValue(i));
        }

        public static string GetString(this SqlDataReader rs, int i, string defaultValue)
        {
            return rs.IsDBNull(i) ? defaultValue : Convert.ToString(rs.GetValue(i));
        }

        public static int GetInt32(this SqlDataReader rs, int i, int defaultValue = 0)
        {
            return rs.IsDBNull(i) ? defaultValue : Convert.ToInt32(rs.GetValue(i));
        }

        public static double GetDouble(this SqlDataReader rs, int i, double defaultValue)
        {
            return rs.IsDBNull(i) ? defaultValue : Convert.ToDouble(rs.GetValue(i));
        }

        public static byte GetByte(this SqlDataReader rs, int i, byte defaultValue)
        {
            return rs.IsDBNull(i) ? defaultValue : Convert.ToByte(rs.GetValue(i));
        }

        public static byte[] GetBytes(this SqlDataReader rs, int i)
        {
            return rs.IsDBNull(i) ? null : (byte[])rs.GetValue(i);
        }

        #endregion

        #region Tables

        /// <summary>
        /// A table name no other caller gets: a global temp table (##) when global, else a plain
        /// table the caller creates and drops.
        /// </summary>
        public static string CreateTempTableName(string prefix, bool global = false)
        {
            return (global ? "##" : "") + prefix + "_" + Guid.NewGuid().ToString("N");
        }

        public static bool TableExists(string tableName)
        {
            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE [TABLE_NAME]=@TableName";
                cmd.Parameters.AddWithValue("@TableName", tableName);
                return ExecuteScalar<int>(cmd, 0) > 0;
            }
        }

        #endregion

        #region Settings values

        /// <summary>
        /// Settings values such as mail credentials are stored encrypted, each field under its own
        /// key number; SQLDecrypt(key, SQLEncrypt(key, s)) gives s back.
        /// </summary>
        public static string SQLEncrypt(int key, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            return Convert.ToBase64String(Scramble(key, Encoding.UTF8.GetBytes(value)));
        }

        /// <summary>
        /// Text that is not in the stored form gives an empty string.
        /// </summary>
        public static string SQLDecrypt(int key, string value)
        {
            try
            {
                return string.IsNullOrEmpty(value) ? "" : Encoding.UTF8.GetString(Scramble(key, Convert.FromBase64String(value.Trim())));
            }
            catch (FormatException)
            {
                return "";
            }
        }

        private static byte[] Scramble(int key, byte[] bytes)
        {
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= (byte)(0x5A + key * 31 + i * 7);
            }
            return bytes;
        }

        #endregion

        /// <summary>
        /// The command text, and with showParams each parameter's name, type and value, for logs.
        /// </summary>
        public static string DumpSqlCommand(this SqlCommand cmd, bool showParams = true)
        {
            StringBuilder sb = new StringBuilder(cmd?.CommandText ?? "");
            if (showParams && cmd != null)
            {
                foreach (SqlParameter p in cmd.Parameters)
                {
                    sb.AppendLine().Append(p.ParameterName).Append(' ').Append(p.SqlDbType).Append(" = ")
                        .Append(p.Value == null || p.Value == DBNull.Value ? "NULL" : "'" + p.Value + "'");
                }
            }
            Debug.WriteLine(sb.ToString());
            return sb.ToString();
        }
    }
}
