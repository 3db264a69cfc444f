/*
 * Access levels from None to Request, numbered like UsedByProducts but a distinct type.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum UsedByInventory
    {
        None = 0,
        View = 1,
        Assign = 2,
        Request = 3,
    }
}
