/*
 * Moves a Form 941 Schedule B between JSON and the ScheduleBForm941 business object: EIN, name,
 * year, quarter, three monthly arrays of amounts with a liability for each month, a total
 * liability and an output directory. It is filled either from a
 * PrintParametersScheduleBForm941JsonModel or by Json.NET through the empty private constructor.
 * GenerateModel then builds a ScheduleBForm941 from the result.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Reporting;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    [JsonObject]
    public class ScheduleBForm941JsonModel
    {
        [JsonProperty]
        public string EIN { get; set; } = string.Empty;

        [JsonProperty]
        public string Name { get; set; } = string.Empty;

        [JsonProperty]
        public int Year { get; set; }

        [JsonProperty]
        public int ReportingQuarter { get; set; }

        /// <summary>
        /// Each array starts with 31 zeroed entries, which a deserialized object keeps only when
        /// the key is missing. The public constructor replaces the arrays with the source's, so
        /// their length is not checked here.
        /// </summary>
        [JsonProperty]
        public double[] Month1 { get; set; } = new double[31];

        [JsonProperty]
        public double[] Month2 { get; set; } = new double[31];

        [JsonProperty]
        public double[] Month3 { get; set; } = new double[31];

        /// <summary>
        /// The monthly and total liabilities are public fields that Json.NET handles through
        /// JsonProperty; none is computed from the arrays.
        /// </summary>
        [JsonProperty]
        public double Month1TaxLiability;

        [JsonProperty]
        public double Month2TaxLiability;

        [JsonProperty]
        public double Month3TaxLiability;

        [JsonProperty]
        public double TotalLiability;

        [JsonProperty]
        public string OutputDirectory { get; set; } = string.Empty;



        /// <summary>
        /// Required by Json.NET
        /// </summary>
        [JsonConstructor]
        private ScheduleBForm941JsonModel()
        {

        }

        public ScheduleBForm941JsonModel(PrintParametersScheduleBForm941JsonModel scheduleB) : this()
        {
            EIN = scheduleB.EIN;
            Name = scheduleB.Name;
            Year = scheduleB.Year;
            ReportingQuarter = scheduleB.ReportingQuarter;
            Month1 = scheduleB.Month1;
            Month2 = scheduleB.Month2;
            Month3 = scheduleB.Month3;
            Month1TaxLiability = scheduleB.Month1TaxLiability;
            Month2TaxLiability = scheduleB.Month2TaxLiability;
            Month3TaxLiability = scheduleB.Month3TaxLiability;
            TotalLiability = scheduleB.TotalLiability;
            OutputDirectory = scheduleB.OutputDirectory;
        }

        public ScheduleBForm941 GenerateModel()
        {
            return new ScheduleBForm941()
            {
                EIN = EIN,
                Name = Name,
                Year = Year,
                ReportingQuarter = ReportingQuarter,
                Month1 = Month1,
                Month2 = Month2,
                Month3 = Month3,
                Month1TaxLiability = Month1TaxLiability,
                Month2TaxLiability = Month2TaxLiability,
                Month3TaxLiability = Month3TaxLiability,
                TotalLiability = TotalLiability
            };
        }
    }
}
