/*
 * Package size levels; None is zero, and the sizes run from Carton at one to Container at four.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum TieredCostPackageTypeFlag
    {
        None = 0,
        Carton = 1,
        Pallet = 2,
        Truckload = 3,
        Container = 4
    }
}
