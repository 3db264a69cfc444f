/*
 * An int-backed pay flag; OkToPay is zero, so an unset value is OkToPay.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum SupplierPayStatus : int
    {
        
        OkToPay = 0,
        DoNotPay = 1,
    }
}
