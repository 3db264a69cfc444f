/*
 * Term1 to Term6 are 0 to 5, each one below its name; Unknown is 6, not zero.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum TermsToUseStatus
    {
        Term1 = 0,
        Term2 = 1,
        Term3 = 2,
        Term4 = 3,
        Term5 = 4,
        Term6 = 5,
        Unknown = 6,
    }
}
