/*
 * None is an alias of Unknown; both are zero and compare equal at run time.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum ScheduleProOrderType
    {
        Unknown = 0,
        NoOrder = 1,
        OriginalInvoice = 2,
        Claim = 3,
        None = Unknown,
    }
}
