/*
 * PK aliases Supplier, so both are zero and cannot be told apart at run time.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum SearchParameter
    {
        Supplier = 0,
        Inv_Num = 1,
        PK = Supplier
    }
}
