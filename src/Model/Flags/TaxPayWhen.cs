/*
 * Two timing choices; Delivered is zero, so an unset value is Delivered.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum TaxPayWhen
    {
        Delivered = 0,
        DeliveredPaid = 1,
    }
}
