/*
 * Copies the four tax and fee amounts of a TotalInfo into a read-only JSON object; a null
 * TotalInfo gives all zeros.
 */
using Zenlavo.Utility;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{

    /// <summary>
    /// LegacyTax
    /// </summary>
    [JsonObject]
    public class LegacyTax
    {
        [JsonConstructor]
        private LegacyTax()
        {
            SalesTax = 0.0;
            MiscTax = 0.0;
            UseTax = 0.0;
            RecycleFee = 0.0;
        }

        /// <summary>
        /// RecycleFee is taken from CARecycleFee; the other three keep their names.
        /// </summary>
        internal LegacyTax(TotalInfo totalInfo)
            : this()
        {
            if (totalInfo != null)
            {
                this.SalesTax = totalInfo.SalesTax;
                this.MiscTax = totalInfo.MiscTax;
                this.UseTax = totalInfo.UseTax;
                this.RecycleFee = totalInfo.CARecycleFee;
            }
        }

        [JsonProperty]
        public double SalesTax { get; private set; }
        [JsonProperty]
        public double MiscTax { get; private set; }
        [JsonProperty]
        public double UseTax { get; private set; }
        [JsonProperty]
        public double RecycleFee { get; private set; }

        /// <summary>
        /// Only the sales tax appears in the text form; the other three amounts are left out.
        /// </summary>
        public override string ToString()
        {
            return SalesTax.ToString();
        }
    }

}
