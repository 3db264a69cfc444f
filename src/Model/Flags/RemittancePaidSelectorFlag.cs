/*
 * Implicit values All 0, Paid 1, Unpaid 2; the default is All.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RemittancePaidSelectorFlag
    {
        All, Paid, Unpaid
    }

  
}
