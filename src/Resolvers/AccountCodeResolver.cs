/*
 * Builds lookup dictionaries of account and sub-account codes from ChtActs and SubAccount. It
 * resolves codes to display text and strips display text back to codes. The Resolve methods take a
 * dictionary that a Get...Dct method built, so one query serves many lookups.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Resolvers;

public class AccountCodeResolver
{
    public static Dictionary<string, string> GetAccountCodesDct(List<string> inActCodes = null)
    {
        var dct = new Dictionary<string, string>();
        using (var sqlCmd = DbLogon.SqlCommand)
        {
            // Each value reads "code - name", for example "1000 - Cash"; the 1=1 lets a filter be
            // appended after the WHERE.
            sqlCmd.CommandText = "Select ActCode [Key],ActCode + ' - ' + ActName [Value] From ChtActs where 1=1";
            if (inActCodes != null)
                SqlHelper.AddSqlInClause(sqlCmd, "@AC", "[ActCode]", inActCodes);

            using (var reader = sqlCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var strCode = reader.GetString(0);
                    var strDescr = reader.GetString(1);
                    dct.Add(strCode, strDescr);
                }
            }
        }

        return dct;
    }

    /// <summary>
    /// Cuts display text back to the code before the dash. For "1000 - Cash" the dash is at 5, i
    /// becomes 4 and "1000" is returned; text without a dash comes back whole.
    /// </summary>
    public static string GetAccountCodeFromResolvedString(string inStr)
    {
        var str = "";
        var i = inStr.IndexOf('-');
        if (i > -1)
        {
            i--;
            str = inStr.Substring(0, i);
        }
        else
        {
            str = inStr;
        }

        return str;
    }

    public static Dictionary<string, string> GetSubAccountCodesDct(List<string> inActandSubCodes = null)
    {
        var dct = new Dictionary<string, string>();
        using (var sqlCmd = DbLogon.SqlCommand)
        {
            // Keys join the account and sub code unpadded, for example "1000|5". Values pad the
            // sub code to two digits, giving "05 - Freight", or just "05" when the description is
            // empty or null.
            sqlCmd.CommandText =
                "Select Act_Code + '|' + Cast(SubCode as VarChar(2)) [Key], Case When[Description] != '' Then Right('00' + Cast(SubCode as VarChar(2)),2) +' - ' + [Description] Else Right('00' + Cast(SubCode as VarChar(2)),2) End[Value] From SubAccount Where 1 = 1";
            if (inActandSubCodes != null)
            {
                var str = "";
                var strsep = "";
                var paramIndex = 0;
                foreach (var strCode in inActandSubCodes)
                {
                    var strParam = "@ASC" + paramIndex++;
                    str = str + strsep + strParam;
                    sqlCmd.Parameters.AddWithValue(strParam, strCode ?? string.Empty);
                    strsep = ",";
                }

                // An empty list adds no parameters, so no IN filter is added and every sub-account
                // row is returned.
                if (!string.IsNullOrWhiteSpace(str))
                    sqlCmd.CommandText += " And [Act_Code] + '|' + Cast(SubCode as VarChar(2)) in (" + str + ")";
            }

            using (var reader = sqlCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var strCode = reader.GetString(0);
                    var strDescr = reader.GetString(1);
                    dct.Add(strCode, strDescr);
                }
            }
        }

        return dct;
    }

    /// <summary>
    /// Returns the first two characters, which is the zero-padded sub code of a value such as "05 -
    /// Freight"; shorter strings are returned unchanged.
    /// </summary>
    public static string GetSubAccountCodeFromResolvedString(string inStr)
    {
        var str = inStr;
        if (inStr.Length >= 2) str = inStr.Substring(0, 2);

        return str;
    }

    public static string ResolveDisplayAccountCode(string inAccountCode, Dictionary<string, string> inDct,
        bool nameOnly = false)
    {
        var str = string.Empty;
        if (inDct.TryGetValue(inAccountCode.TrimEnd(), out var strDesc))
        {
            str = strDesc;
            if (nameOnly)
                try
                {
                    // The lookup above trims trailing spaces, and a miss gives an empty string.
                    // This step skips the code plus " - ": with code length 4, "1000 - Cash"
                    // becomes "Cash". A shorter value throws, the catch swallows it, and the full
                    // description is kept.
                    str = str.Substring(DbLogon.SystemConfiguration.AccountingSettings.AccountCodeLength + 3);
                }
                catch
                {
                }
        }

        return str;
    }

    public static string ResolveSubAccountCode(string inAccountCode, string inSubAccountCode,
        Dictionary<string, string> inDct)
    {
        var str = string.Empty;
        var strKey = inAccountCode + "|" + inSubAccountCode;
        // "99" is returned as is, without a lookup. Any other key must match the unpadded form
        // ("1000|5", not "1000|05"), and a miss gives an empty string.
        if (inSubAccountCode == "99")
            str = "99";
        else if (inDct.TryGetValue(strKey, out var strDesc)) str = strDesc;

        return str;
    }
}
