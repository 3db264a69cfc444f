/*
 * Plain codes, not bit flags: OrdersOnly | QuotesOnly gives 3, which is QuotesOnly, not
 * OrdersAndQuotes, which is 5.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum TelephoneRequired
    {
        None = 0,
        All = 1,
        OrdersOnly = 2,
        QuotesOnly = 3,
        ClaimsOnly = 4,
        OrdersAndQuotes = 5,
        OrdersAndClaims = 6,
        QuotesAndClaims = 7,
    }
}
