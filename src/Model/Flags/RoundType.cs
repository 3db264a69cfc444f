/*
 * Two rounding kinds; Quanity is zero, so an unset value is Quanity.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RoundType
    {
        Quanity = 0,
        BigItemQuanity = 1
    }
}
