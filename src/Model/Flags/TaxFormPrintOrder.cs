/*
 * A print ordering choice; Name is zero and SSN is one.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum TaxFormPrintOrder
    {
        Name = 0,
        SSN = 1
    }
}
