/*
 * Report kinds; Unknown is zero, and Labor is four, placed after LaborPercentBilled.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum WIPReportType
    {
        Unknown = 0,
        Material = 1,
        MaterialPercentBilled = 2,
        LaborPercentBilled = 3,
        Labor = 4
    }
}
