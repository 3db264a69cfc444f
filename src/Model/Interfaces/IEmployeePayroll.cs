using System.Collections.Generic;

using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Interfaces
{
    /// <summary>
    /// Interface to support Payroll calculation process
    /// </summary>
    public interface IEmployeePayroll
    {
        /// <summary>
        /// Pay day
        /// </summary>
        Date PayDate { get; set; }

        /// <summary>
        /// Tax rate group the rates below come from.
        /// </summary>
        ITaxRateGroup TaxRateGroup { get; set; }

        /// <summary>
        /// Federal tax rate
        /// </summary>
        TaxRates FederalTaxRate { get; set; }

        /// <summary>
        /// Collection of State tax rates to process
        /// </summary>
        List<TaxRates> StateTaxRates { get; set; }

        /// <summary>
        /// Local Tax rate
        /// This can be null if there is no local tax rate
        /// </summary>
        TaxRates LocalTaxRate { get; set; }

        /// <summary>
        /// Employee for Tax calculation process
        /// </summary>
        IEmployee Employee { get; set; }

        /// <summary>
        /// Payroll Country
        /// </summary>
        Country Country { get; set; }
    }
}
