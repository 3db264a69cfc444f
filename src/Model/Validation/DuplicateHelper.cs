using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation
{
    /// <summary>
    /// Tells whether another row of a table (one whose [SeqNum] differs from the given one) already
    /// holds the same values. Pass 0 for a row not yet saved, so every stored row counts.
    /// </summary>
    public static class DuplicateHelper
    {
        public static bool IsDuplicate(string tableName, int seqNum, string columnName, string value)
        {
            return IsDuplicate(tableName, seqNum, new List<DuplicateValidation> { new DuplicateValidation(columnName, value ?? "", SqlDbType.VarChar) });
        }

        public static bool IsDuplicate(string tableName, int seqNum, List<DuplicateValidation> duplicateValidations)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Table and column names come from the validators' own constants; values go as
                // parameters.
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[" + tableName.Replace("]", "]]") + "] WITH(NOLOCK) WHERE [SeqNum]<>@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", seqNum);
                for (int i = 0; i < duplicateValidations.Count; i++)
                {
                    cmd.CommandText += " AND [" + duplicateValidations[i].ColumnName.Replace("]", "]]") + "]=@P" + i;
                    SqlHelper.AddWithValue(cmd, "@P" + i, duplicateValidations[i].Type, duplicateValidations[i].Value);
                }
                return SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
            }
        }
    }
}
