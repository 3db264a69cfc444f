/*
 * Reads and writes one fixed-width text record of federal tax rate settings. The string
 * constructor cuts fixed column ranges into properties, converts a numeric column only when it is
 * not blank, and then forces PayCycle and GrossToUse into their allowed codes. ToString writes the
 * same fields back in the same column widths. Neither method reads or writes State or StateAct.
 */
using System;
using NLog;

namespace Zenlavo.Model.Common
{
    public class FederalTaxRates
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(FederalTaxRates).FullName);

        public FederalTaxRates()
        {
            this.Description = String.Empty;
            this.Act = 0;
            this.Sub = 0;
            this.PayCycle = string.Empty;
            this.GrossToUse = string.Empty;
            this.Rate = 0;
            this.Limit = 0;
            this.EmpRate = 0;
            this.EmpLimit = 0;
        }

        /// <summary>
        /// A non-empty line needs at least 58 characters, because the last slice reads columns
        /// 56–57. Shorter input makes Substring throw.
        /// </summary>
        public FederalTaxRates(string configLine) : this()
        {
            if (configLine.Length > 0)
            {
                this.Description = configLine.Substring(0, 12);
                // A blank column leaves the zero set by the chained constructor rather than trying
                // to convert whitespace.
                if (!String.IsNullOrEmpty(configLine.Substring(12, 6).Trim()))
                {
                    this.Act = Convert.ToInt32(configLine.Substring(12, 6));
                }
                this.PayCycle = configLine.Substring(18, 1);
                this.GrossToUse = configLine.Substring(19, 1);
                if (!String.IsNullOrEmpty(configLine.Substring(20, 10).Trim()))
                {
                    this.Rate = Convert.ToDouble(configLine.Substring(20, 10));
                }
                if (!String.IsNullOrEmpty(configLine.Substring(30, 8).Trim()))
                {
                    this.Limit = Convert.ToDouble(configLine.Substring(30, 8));
                }
                if (!String.IsNullOrEmpty(configLine.Substring(38, 10).Trim()))
                {
                    this.EmpRate = Convert.ToDouble(configLine.Substring(38, 10));
                }
                if (!String.IsNullOrEmpty(configLine.Substring(48, 8).Trim()))
                {
                    this.EmpLimit = Convert.ToDouble(configLine.Substring(48, 8));
                }
                if (!String.IsNullOrEmpty(configLine.Substring(56, 2).Trim()))
                {
                    this.Sub = Convert.ToByte(configLine.Substring(56, 2));
                }
                // Any other code falls back to "Y", so a line with "M" in column 18 ends up with
                // PayCycle "Y".
                if (PayCycle != "P" && PayCycle != "Y" && PayCycle != "H")
                {
                    PayCycle = "Y";
                }

                // A blank or unknown code such as "9" becomes "1".
                if (GrossToUse != "1" && GrossToUse != "2" && GrossToUse != "3" && GrossToUse != "4" && GrossToUse != "5" && GrossToUse != "6")
                {
                    GrossToUse = "1";
                }
            }
            else
            {
                // An empty line gets the same fallback codes the validation above would pick.
                this.Description = String.Empty;
                this.Act = 0;
                this.PayCycle = "Y";
                this.GrossToUse = "1";
                this.Rate = 0;
                this.Limit = 0;
                this.EmpRate = 0;
                this.EmpLimit = 0;
                this.Sub = 0;
            }
        }

        public string Description { get; set; }
        public int Act { get; set; }
        public byte Sub { get; set; }
        public string PayCycle { get; set; }
        public string GrossToUse { get; set; }
        public double Rate { get; set; }
        public double Limit { get; set; }
        public double EmpRate { get; set; }
        public double EmpLimit { get; set; }
        public string State { get; set; }
        public string StateAct { get; set; }
        public override string ToString()
        {
            // The widths 12,6,1,1,10,8,10,8,2 match the parse offsets 0,12,18,19,20,30,38,48,56.
            // The "######" format turns an Act of 0 into blanks, which parse back to 0. The widths
            // are minimums, so a longer value shifts every later column.
            return String.Format("{0,-12}{1,-6}{2,1}{3,1}{4,10}{5,8}{6,10}{7,8}{8,2}", Description, Act.ToString("######"), PayCycle, GrossToUse, Rate.ToString("##0.000000"), Limit.ToString(), EmpRate.ToString("##0.000000"), EmpLimit.ToString(), Sub);
        }

    }

}
