/*
 * Message target codes zero to four; Ribbon is zero, so an unset value is Ribbon.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum ViewModelMessage
    {
        Ribbon = 0,
        PayrollCurrentViewModel = 1,
        PayrollRibbon = 2,
        OrderEntryRibbon = 3,
        OrderEntryViewModel = 4,
    }
}
