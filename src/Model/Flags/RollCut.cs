/*
 * Roll 1 or Cut 2, with Unknown 0 as the default.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RollCut
    {
        Unknown = 0,
        Roll = 1,
        Cut = 2
    }
}
