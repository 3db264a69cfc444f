/*
 * None is zero and is distinct from both Allow and DoNotAllow.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum WasteRotationFlag
    {
        None = 0,
        Allow = 1,
        DoNotAllow = 2,
        NoReuse = 3
    }
}
