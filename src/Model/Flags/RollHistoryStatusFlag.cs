/*
 * Roll status codes run one to nine, and Unknown is zero, so an unset field holds Unknown.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RollHistoryStatusFlag
    {
        Unknown = 0,
        New = 1,
        OnOrder = 2,
        Reserved = 3,
        Sold = 4,
        Cut_Del = 5,
        Costed = 6,
        Adjustment = 7,
        JobCosted = 8,
        Returned = 9
    }
}
