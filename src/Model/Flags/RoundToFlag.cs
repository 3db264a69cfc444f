/*
 * Two rounding modes; Regular is zero, so an unset value is Regular.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RoundToFlag
    {
        Regular = 0,
        LowHigh = 1
    }
}
