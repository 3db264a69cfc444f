/*
 * Loads every store into a dictionary of long and short bracketed captions. A store code, given as
 * a number or as display text, resolves to one of those entries, with "[Combined]" standing in
 * when results are combined.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Resolvers;

public class StoreResolver
{
    public static Dictionary<int, StoreDisplay> GetStoresDct()
    {
        var dct = new Dictionary<int, StoreDisplay>();
        using (var sqlCmd = DbLogon.SqlCommand)
        {
            // Numbered stores pad to three digits: Store 7 gives "[007] Main" and "[007]".
            if (DbLogon.SystemConfiguration.OrderEntry.StoreByNumber)
            {
                sqlCmd.CommandText =
                    "Select Store [Key], '[' + Right('000' + Cast(Store as Varchar(4)) ,3) + '] ' + StoreName,'[' + Right('000' + Cast(Store as Varchar(4)) ,3) + ']' From Store";
            }
            else
            {
                // Otherwise CHAR turns the code into a quoted character: Store 65 gives ["A"] Main
                // and ["A"].
                sqlCmd.CommandText =
                    "Select Store [Key], '[\"' + Char(Store) + '\"] ' + StoreName,'[\"' + Char(Store) + '\"]' From Store";
            }

            using (var reader = sqlCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var intStore = reader.GetInt32(0);
                    var strCaptionLong = reader.GetString(1);
                    var strCaptionShort = reader.GetString(2);
                    var sd = new StoreDisplay();
                    sd.StoreCode = intStore;
                    sd.StoreCaptionLong = strCaptionLong;
                    sd.StoreCaptionShort = strCaptionShort;
                    dct.Add(intStore, sd);
                }
            }
        }

        return dct;
    }

    public static StoreDisplay ResolveDisplayStore(int inStoreCode, Dictionary<int, StoreDisplay> inDct,
        bool inCombine)
    {
        var sd = new StoreDisplay();
        if (inCombine)
        {
            sd.StoreCode = inStoreCode;
            sd.StoreCaptionLong = "[Combined]";
            sd.StoreCaptionShort = "[Combined]";
        }
        else
        {
            // An unknown code returns a new StoreDisplay with its fields unset.
            if (inDct.TryGetValue(inStoreCode, out var sdOut)) sd = sdOut;
        }

        return sd;
    }

    /// <summary>
    /// Starts from "[Combined]" captions, which stay when combining, when the text is blank, or
    /// when the parsed code is 0. A nonzero code is looked up through the int overload with
    /// inCombine false.
    /// </summary>
    public static StoreDisplay ResolveDisplayStore(string inStoreCode, Dictionary<int, StoreDisplay> inDct,
        bool inCombine)
    {
        var sd = new StoreDisplay();
        sd.StoreCaptionLong = "[Combined]";
        sd.StoreCaptionShort = "[Combined]";
        if (!inCombine && !string.IsNullOrWhiteSpace(inStoreCode))
        {
            var i = Store.GetStoreCodeFromDisplay(inStoreCode.TrimEnd());
            if (i != 0) sd = StoreResolver.ResolveDisplayStore(i, inDct, inCombine);
        }

        return sd;
    }

    /// <summary>
    /// Pulls out the text between the first brackets: "[007] Main" gives "007", and a lone
    /// character such as "[A]" comes back wrapped in double quotes. Text without both brackets is
    /// returned whole.
    /// </summary>
    public static string GetCSVStoreCodeFromResolvedString(string inStr)
    {
        var str = inStr;
        var i = inStr.IndexOf('[');
        if (i > -1)
        {
            i++;
            var j = inStr.IndexOf(']');
            if (j > -1)
            {
                str = inStr.Substring(i, j - i);
                if (str.Length == 1) str = "\"" + str + "\"";
            }
        }

        return str;
    }
}
