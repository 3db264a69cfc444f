using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Which amounts sales tax is charged on; UnDefined is last, at 6, not zero.
    /// </summary>
    public enum TaxBase
    {
        Material = 0,
        MaterialLabor = 1,
        MaterialLaborMiscCharges = 2,
        /// <summary>
        /// Tax Lines With Material Only
        /// </summary>
        MaterialLaborMiscChargesSalesTax = 3,
        /// <summary>
        /// Tax Lines With Material Only
        /// </summary>
        MaterialMiscChargesSalesTax = 4,
        /// <summary>
        /// Tax Lines With Material Only
        /// </summary>
        MaterialMiscCharges = 5,
        UnDefined = 6,
    }
}
