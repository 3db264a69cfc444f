/*
 * Has the same names and numbers as UsedByInventory, so converting between the two needs a cast.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum UsedByProducts
    {
        None = 0,
        View = 1,
        Assign = 2,
        Request = 3,
    }
}
