/*
 * Transfer kinds one to four; Unknown is zero, so an unset value is Unknown.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum TransferType
    {
        Unknown = 0,
        AnotherRoll = 1,
        ItemInventory = 2,
        RemoveFromInventory = 3,
        AnotherStore = 4
    }
}
