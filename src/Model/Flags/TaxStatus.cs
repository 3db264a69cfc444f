using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Customer tax status; zero is Tax, so a default value is taxable.
    /// </summary>
    public enum TaxStatus
    {
        // Tax's other name; declared first so that ToString keeps Tax.
        Taxable = 0,
        Tax = 0,
        Exempt = 1,
        Resale = 2,
        CanadaPST = 3,
        CanadaGST = 4,
        CanadaAll = 5,
    }
}
