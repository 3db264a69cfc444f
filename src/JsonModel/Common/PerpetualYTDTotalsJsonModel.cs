/*
 * Wraps a year-to-date perpetual total as a JSON object, copying the description, account codes
 * and deducted amount from PerpetualYTDTotals. A null source leaves empty text and zeros.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Employee;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PerpetualYTDTotalsJsonModel
    {
        [JsonConstructor]
        private PerpetualYTDTotalsJsonModel()
        {
            Description = string.Empty;
            AccountCode = 0;
            SubAccountCode = 0;
            TotalDeducted = 0.00;
        }

        public PerpetualYTDTotalsJsonModel(PerpetualYTDTotals perpetualYTD)
            : this()
        {
            if (perpetualYTD != null)
            {
                Description = perpetualYTD.Description;
                AccountCode = perpetualYTD.AccountCode;
                SubAccountCode = perpetualYTD.SubAccountCode;
                TotalDeducted = perpetualYTD.TotalDeducted;
            }
        }

        /// <summary>
        /// These properties carry no JsonProperty attribute. They are still written, because
        /// JsonObject's default member serialization includes public properties.
        /// </summary>
        public string Description { get; set; }

        public int AccountCode { get; set; }

        public byte SubAccountCode { get; set; }

        public double TotalDeducted { get; set; }

        public override string ToString()
        {
            return "PerpetualYTDTotalsJsonModel";
        }
    }
}
