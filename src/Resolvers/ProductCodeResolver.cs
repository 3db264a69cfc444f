/*
 * Resolves product codes to description strings using the dictionary ProdCode.GetLookupDictionary
 * builds.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Resolvers;

public class ProductCodeResolver
{
    public static Dictionary<string, ProdCodeDescriptor> GetProdcodeDct()
    {
        return ProdCode.GetLookupDictionary();
    }

    public static string ResolveDisplayProdCode(string inPC, Dictionary<string, ProdCodeDescriptor> inDct)
    {
        var str = inPC;
        // An unknown code is shown as the code itself rather than as an empty string.
        if (inDct.ContainsKey(inPC)) str = inDct[inPC].ProductCodeDescriptionString;

        return str;
    }
}
