/*
 * Four tax methods; UseTax is zero, so an unset value is UseTax.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum TaxMethod
    {
        UseTax = 0,
        SalesTax = 1,
        LineTax = 2,
        HST = 3,
    }
}
