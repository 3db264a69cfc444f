/*
 * Maps job type ids to full names from JobType.List and resolves an id to display text from that
 * map.
 */
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.Resolvers;

public class CustomerTypeResolver
{
    public static Dictionary<int, string> GetCustomerTypeDct()
    {
        var dct = new Dictionary<int, string>();
        var lst = JobType.List();
        foreach (var item in lst)
            dct.Add(item.JobTypeId, item.JobTypeFullName);

        return dct;
    }

    public static string ResolveDisplayCustomerType(int inJobTypeID, Dictionary<int, string> inDct, bool inCombine)
    {
        var str = string.Empty;
        // Combine takes priority over the lookup and gives "[Combined]"; an unknown id gives an
        // empty string.
        if (inCombine)
            str = "[Combined]";
        else if (inDct.ContainsKey(inJobTypeID)) str = inDct[inJobTypeID];

        return str;
    }
}
