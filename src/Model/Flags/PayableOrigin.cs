/*
 * Implicit values AP 0 through ServicePO 6; Unknown is -1, so the zero default is AP.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum PayableOrigin
    {
        AP, Banking, Providers, Claims, Inventory_EC, HR, ServicePO, Unknown = -1
    }
}
