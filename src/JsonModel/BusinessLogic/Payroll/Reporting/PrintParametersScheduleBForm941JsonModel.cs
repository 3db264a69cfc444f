/*
 * Holds the inputs for printing a Form 941 Schedule B as a Json.NET data object: year, EIN, name,
 * quarter, three per-month amount arrays, monthly and total liabilities, and an output directory.
 * Instances come only from deserialization through the private constructor.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    [JsonObject]
    public class PrintParametersScheduleBForm941JsonModel
    {
        [JsonProperty] public int Year { get; set; }
        [JsonProperty] public string EIN { get; set; } = string.Empty;
        [JsonProperty] public string Name { get; set; } = string.Empty;
        [JsonProperty] public int ReportingQuarter { get; set; }
        [JsonProperty] public double[] Month1 { get; set; } = new double[31];
        [JsonProperty] public double[] Month2 { get; set; } = new double[31];
        [JsonProperty] public double[] Month3 { get; set; } = new double[31];
        [JsonProperty] public double Month1TaxLiability;
        [JsonProperty] public double Month2TaxLiability;
        [JsonProperty] public double Month3TaxLiability;
        [JsonProperty] public double TotalLiability;
        [JsonProperty] public string OutputDirectory { get; set; } = string.Empty;

        /// <summary>
        /// The empty body relies on member initializers. JSON that lacks a key leaves each month
        /// array at 31 zeros, strings empty and numbers at 0.
        /// </summary>
        [JsonConstructor]
        private PrintParametersScheduleBForm941JsonModel()
        {
        }
    }
}
