/*
 * None is 2, not zero, so an unset value is DefaultStore rather than None.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum UseCustomerStore
    {
        DefaultStore = 0,
        CustomerStore = 1,
        None = 2,
    }
}
