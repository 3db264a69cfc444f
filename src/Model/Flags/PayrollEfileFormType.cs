/*
 * E-file form types with implicit values 0 (W2) through 6 (NC3).
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum PayrollEfileFormType
    {
        W2,
        MISC1099,
        NEC1099,
        T4,
        T5018,
        T619,
        NC3
    }
}
