/*
 * Waste calculation kinds; Percentage is zero, so an unset value is Percentage.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum WasteFactorTypeFlag
    {
        Percentage = 0,
        Units = 1,
        Length = 2,
        NoCalc = 3
    }
}
