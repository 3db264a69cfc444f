using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Per-roll unit override; None is zero, and each unit sits one higher than its RollGoodUnits
    /// value.
    /// </summary>
    public enum RollUnitOverrides
    {
        None = 0,
        SquareYard = 1,
        SquareFoot = 2,
        SquareMeter = 3,
        LinearMeter = 4,
        // No override: the stored settings decide.
        UseDefaults = None
    }
}
