/*
 * Rating choices 0 to 3; the zero default is Never.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RateProvRecsValue
    {
        Never = 0,
        SubcontractorsOnly = 1,
        Always = 2,
        RateProvRecsRatings = 3,
    }
}
