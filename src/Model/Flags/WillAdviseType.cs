/*
 * Filter choices; Unknown is zero, so an unset value is Unknown.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum WillAdviseType
    {
        Unknown = 0,
        IncludeWillAdvise = 1,
        ExcludeWillAdvise = 2,
        WillAdviseExclusive = 3
    }
}
