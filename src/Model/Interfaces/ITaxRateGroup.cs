/*
 * Declares a tax rate group for one TaxYear with two state/act pairs, an array of percentage rates
 * and read-only Medicare overage limit and rate.
 */
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Interfaces
{
    public interface ITaxRateGroup
    {
        int TaxYear { get; set; }
        string State1 { get; set; }
        string StateAct1 { get; set; }
        string State2 { get; set; }
        string StateAct2 { get; set; }
        /// <summary>
        /// The array is settable and its length is not fixed by the contract.
        /// </summary>
        IPercentageTaxRates [] PercentageTaxRates { get; set; }
        double MedicareOverageLimit { get; }
        double MedicareOverageRate { get; }

    }
}
