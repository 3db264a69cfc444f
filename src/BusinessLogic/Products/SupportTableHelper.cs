/*
 * Counts the rows of a named table whose named column holds a given value, and resets those values
 * to 0, with one pair of methods for integer values and one for strings. Each method puts the
 * table and column names into its SQL only through EscapeName, inside square brackets, and binds
 * the value as the @seqNum parameter. Every command comes from DbLogon.SqlCommand and is disposed
 * when the method returns.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Products
{
    public class SupportTableHelper
    {
        public static bool CanDeleteSupportTableRec(string fieldName, string tableName, int seqNum)
        {
            var ret = false;
            using (var cmd = DbLogon.SqlCommand)
            {
                //Check to see if this record is still referenced
                cmd.CommandText = "Select Count(*) From [dbo].[" + EscapeName(tableName) + "] Where [" + EscapeName(fieldName) + "] = @seqNum";
                SqlHelper.AddWithValue(cmd, "@seqNum", seqNum);
                var ireturn = cmd.ExecuteScalar();
                // Count(*) comes back as a boxed int, so the method returns true only when no row
                // matches; three referencing rows give false.
                if ((int)ireturn == 0)
                {
                    ret = true;
                }
            }

            return ret;
        }

        public static void RemoveRefsToDeletedRecord(string fieldName, string tableName, int seqNum)
        {
            using (var cmd = DbLogon.SqlCommand)
            {
                // Matching rows keep existing, with the column reset to 0; if seqNum is 0, the
                // update rewrites rows that already hold 0.
                cmd.CommandText = "Update [dbo].[" + EscapeName(tableName) + "] Set [" + EscapeName(fieldName) + "] = 0 Where [" + EscapeName(fieldName) + "] = @seqNum";
                SqlHelper.AddWithValue(cmd, "@seqNum", seqNum);
                cmd.ExecuteNonQuery();
            }
        }

        public static bool CanDeleteSupportTableRecForStrings(string fieldName, string tableName, string seqNum)
        {
            var ret = false;
            using (var cmd = DbLogon.SqlCommand)
            {
                //Check to see if this record is still referenced
                cmd.CommandText = "Select Count(*) From [dbo].[" + EscapeName(tableName) + "] Where [" + EscapeName(fieldName) + "] = @seqNum";
                SqlHelper.AddWithValue(cmd, "@seqNum", seqNum);
                var ireturn = cmd.ExecuteScalar();
                // Same zero-count rule as the integer check, comparing against the string value.
                if ((int)ireturn == 0)
                {
                    ret = true;
                }
            }

            return ret;
        }

        public static void RemoveRefsToDeletedRecordForStrings(string fieldName, string tableName, string seqNum)
        {
            using (var cmd = DbLogon.SqlCommand)
            {
                // Same reset as the integer variant; only the bound value is a string.
                cmd.CommandText = "Update [dbo].[" + EscapeName(tableName) + "] Set [" + EscapeName(fieldName) + "] = 0 Where [" + EscapeName(fieldName) + "] = @seqNum";
                SqlHelper.AddWithValue(cmd, "@seqNum", seqNum);
                cmd.ExecuteNonQuery();
            }
        }

        private static string EscapeName(string name)
        {
            // Doubling each closing bracket keeps the name inside its [...] quoting, so a]b
            // becomes [a]]b]; a null name stays null.
            return name?.Replace("]", "]]");
        }
    }
}
