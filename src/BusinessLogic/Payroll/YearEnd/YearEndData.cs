/*
 * Bundles the tax rate group, loaded on construction, with a list of federal tax rates that starts
 * empty, and saves them together.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Payroll.YearEnd
{
    public class YearEndData
    {
        public YearEndData()
        {
            FederalTaxRates = new List<TaxRates>();
            TaxRateGroup = TaxRateGroup.Get();
        }

        public List<TaxRates> FederalTaxRates { get; set; }

        public TaxRateGroup TaxRateGroup { get; set; }

        /// <summary>
        /// Saves the group first, then each federal rate in list order, passing false to each
        /// rate's Save.
        /// </summary>
        public void Save()
        {
            TaxRateGroup.Save();

            foreach (var tr in FederalTaxRates)
            {
                tr.Save(false);
            }
        }
    }
}
