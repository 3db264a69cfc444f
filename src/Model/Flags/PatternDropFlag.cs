/*
 * Pattern drop sizes 0 to 4; the numbers are ordinals, not the fractions themselves.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum PatternDropFlag
    {
        None = 0, Half = 1, Third = 2, Quarter = 3, Eighth = 4
    }
}
