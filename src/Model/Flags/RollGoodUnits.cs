/*
 * Unit codes numbered from zero; SquareYard is zero, so an unset value is SquareYard.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RollGoodUnits
    {
        SquareYard = 0,
        SquareFoot = 1,
        SquareMeter = 2,
        LinearMeter = 3
    }
}
