/*
 * A flat Json.NET shape for the per-payroll values that are not earnings or deductions: sequence
 * number, pay day, adjustment flag and account, gross totals, and hours. PreparePayrollJsonModel
 * deserializes it from its own JSON text and reads it field by field in GenerateModel. The
 * constructor gives every property a non-null default, so fields missing from the JSON still leave
 * TPayDay and ADJAct safe to trim.
 */
namespace Zenlavo.BusinessLogic.Payroll.JsonModel
{
    [Newtonsoft.Json.JsonObject]
    public class OtherGroupJsonModel
    {
        [Newtonsoft.Json.JsonConstructor]
        public OtherGroupJsonModel()
        {
            SeqNum = 0;
            TPayDay = string.Empty;
            AdjYTD = 0;
            ADJAct = string.Empty;
            Gross_Amt = 0.0;
            Fed_Gross = 0.0;
            Fica_Gross = 0.0;
            TotalStateGross = 0.0;
            Local_Gross = 0.0;
            SalaryHours = 0.0;
            Sick_Time = 0.0;
            Vacation_Time = 0.0;
            Holiday_Time = 0.0;
            Other_Leave = 0.0;
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string TPayDay { get; set; }

        /// <summary>
        /// Read as a flag: any value above zero marks a year-to-date adjustment.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public byte AdjYTD { get; set; }

        /// <summary>
        /// An empty or whitespace-only TPayDay is left for the caller to treat as no pay date.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string ADJAct { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Gross_Amt { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Fed_Gross { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Fica_Gross { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double TotalStateGross { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Local_Gross { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double SalaryHours { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Sick_Time { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Vacation_Time { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Holiday_Time { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Other_Leave { get; set; }
    }
}
