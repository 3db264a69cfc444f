/*
 * Holds a payroll tax-rate set: a tax year, two state/account string pairs, a ten-slot array of
 * percentage tax rates and Medicare overage limit and rate values. The parameterless Get returns a
 * new instance with defaults, while Get(personnelSeqNum) fills the configured instance's array
 * with the employee's state rates. Save writes an instance back into the payroll settings.
 */
using NLog;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Interfaces;
using Zenlavo.Database;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Composite
{
    public class TaxRateGroup : ITaxRateGroup
    {
        private TaxRateGroup()
        {
            this.TaxYear = 1980;
            this.State1 = String.Empty;
            this.StateAct1 = String.Empty;
            this.State2 = String.Empty;
            this.StateAct2 = String.Empty;
            // The array always has ten slots; Get(personnelSeqNum) indexes up to slot 9.
            this.PercentageTaxRates = new IPercentageTaxRates[10];
            this.MedicareOverageLimit = 0.0;
            this.MedicareOverageRate = 0.0;
        }

        public int TaxYear { get; set; }

        public string State1 { get; set; }

        public string StateAct1 { get; set; }

        public string State2 { get; set; }

        public string StateAct2 { get; set; }


        public IPercentageTaxRates[] PercentageTaxRates { get; set; }


        public double MedicareOverageLimit { get; set; }

        public double MedicareOverageRate { get; set; }

        public static TaxRateGroup Get()
        {
            return new TaxRateGroup();
        }

        public static TaxRateGroup Get(int personnelSeqNum)
        {
            // Works on the group held by the payroll settings and overwrites slots of its
            // PercentageTaxRates array in place.
            TaxRateGroup taxRateGroup = DbLogon.SystemConfiguration.PayrollSettings.TaxRateGroup;

            // Slots below this index keep their configured rates. The first free slot is 2, or 3
            // for the United States and Canada.
            int ptrIdx = 2;

            Country country = DbLogon.SystemConfiguration.CommonSettings.CountryCode;

            if (country == Country.UnitedStates || country == Country.Canada)
            {
                ptrIdx++;
            }

            // State Tax Rates - set the remaining oldTaxRates to null so we always have 10.
            // This is a goofy limitation of the physical checks. The number of state tax
            // rates that appear on the check is fixed at ten.
            for (int i = ptrIdx; i < 10; i++)
            {
                // Assumes the configured array has at least ten slots; a shorter one throws
                // IndexOutOfRangeException.
                taxRateGroup.PercentageTaxRates[i] = null;
            }

            // For Canada no state rates are added, so slots 3 to 9 stay null.
            if (country != Country.Canada)
            {
                List<PercentageTaxRates> taxRates = Zenlavo.Model.Common.PercentageTaxRates.GetAllStateTaxRatesForEmployee(personnelSeqNum);
                foreach (PercentageTaxRates rate in taxRates)
                {
                    // Extra rates are dropped. A US employee with nine state rates fills slots 3
                    // to 9 with the first seven and skips the last two.
                    if (ptrIdx == 10)
                    {
                        break;
                    }

                    taxRateGroup.PercentageTaxRates[ptrIdx] = rate;
                    ptrIdx++;
                }
            }

            return taxRateGroup;
        }

        public void Insert()
        {

        }


        /// <summary>
        /// Puts this group into the payroll settings; any exception thrown by that assignment is
        /// logged and not rethrown.
        /// </summary>
        public void Save()
        {
            try
            {
                DbLogon.SystemConfiguration.PayrollSettings.TaxRateGroup = this;
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
        }



        private static readonly Logger LOG = LogManager.GetLogger(typeof(TaxRateGroup).FullName);
    }
}
