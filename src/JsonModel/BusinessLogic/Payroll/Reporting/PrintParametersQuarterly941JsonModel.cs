/*
 * Carries the inputs for printing a quarterly Form 941 as a Json.NET data object: employer
 * identity and address strings, the reporting quarter, numeric box amounts, depositor flags, three
 * monthly liabilities with their total, and an output directory. It holds no logic. Its only
 * constructor is private and marked [JsonConstructor], so code outside the class gets instances by
 * deserializing JSON rather than with new. No [JsonProperty] gives an explicit name, so each JSON
 * key equals the member name, and renaming a member changes the serialized format.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    [JsonObject]
    public class PrintParametersQuarterly941JsonModel
    {
        /// <summary>
        /// String members start as empty rather than null, so a JSON document that omits a key
        /// still yields an empty string; an explicit JSON null, however, is assigned as null.
        /// </summary>
        [JsonProperty] public string EIN { get; set; } = string.Empty;
        [JsonProperty] public string Name { get; set; } = string.Empty;
        [JsonProperty] public string TradeName { get; set; } = string.Empty;
        [JsonProperty] public string Address { get; set; } = string.Empty;
        [JsonProperty] public string City { get; set; } = string.Empty;
        [JsonProperty] public string State { get; set; } = string.Empty;
        [JsonProperty] public string Zip { get; set; } = string.Empty;
        [JsonProperty] public string ForeignCountryName { get; set; } = string.Empty;
        [JsonProperty] public string ForeignCountryProvince { get; set; } = string.Empty;
        [JsonProperty] public string ForeignCountryPostal { get; set; } = string.Empty;

        [JsonProperty] public int ReportingQuarter { get; set; }
        [JsonProperty] public int Box1 { get; set; }
        [JsonProperty] public double Box2 { get; set; }
        [JsonProperty] public double Box3 { get; set; }
        [JsonProperty] public double Box5aColumn1 { get; set; }
        [JsonProperty] public double Box5aColumn2 { get; set; }
        [JsonProperty] public double Box5cColumn1 { get; set; }
        [JsonProperty] public double Box5cColumn2 { get; set; }
        [JsonProperty] public double Box5dColumn1 { get; set; }
        [JsonProperty] public double Box5dColumn2 { get; set; }
        [JsonProperty] public double Box5e { get; set; }
        [JsonProperty] public double Box5f { get; set; }
        [JsonProperty] public double Box6 { get; set; }
        [JsonProperty] public double Box7 { get; set; }
        [JsonProperty] public double Box8 { get; set; }
        [JsonProperty] public double Box9 { get; set; }
        [JsonProperty] public double Box10 { get; set; }
        [JsonProperty] public double Box11 { get; set; }
        [JsonProperty] public double Box12 { get; set; }
        [JsonProperty] public double Box13 { get; set; }
        [JsonProperty] public double Box14 { get; set; }
        [JsonProperty] public double Box15 { get; set; }
        [JsonProperty] public bool IsApplyingToNextReturn { get; set; }
        [JsonProperty] public bool IsLine12LessThan2500 { get; set; }
        [JsonProperty] public bool IsMonthlyScheduleDepositor { get; set; }
        [JsonProperty] public double TaxLiabilityMonth1 { get; set; }
        [JsonProperty] public double TaxLiabilityMonth2 { get; set; }
        [JsonProperty] public double TaxLiabilityMonth3 { get; set; }
        /// <summary>
        /// Unlike its neighbours this is a public field rather than a property. [JsonProperty]
        /// applies to fields too, so it is read and written under the key TotalLiability like the
        /// rest. Nothing in this class computes it from the three monthly liabilities.
        /// </summary>
        [JsonProperty] public double TotalLiability;
        [JsonProperty] public bool IsSemiweeklyScheduleDepositor { get; set; }
        [JsonProperty] public string OutputDirectory { get; set; } = string.Empty;

        [JsonConstructor]
        private PrintParametersQuarterly941JsonModel()
        {
            // Property initializers have already run before this body, so these assignments
            // restore the same defaults. Json.NET calls this constructor and then overwrites only
            // the members present in the JSON, leaving the others at 0, false or empty.
            ReportingQuarter=0;
            EIN=string.Empty;
            Name=string.Empty;
            TradeName=string.Empty;
            Address=string.Empty;
            City=string.Empty;
            State=string.Empty;
            Zip=string.Empty;
            ForeignCountryName=string.Empty;
            ForeignCountryProvince=string.Empty;
            ForeignCountryPostal=string.Empty;
            Box1=0;
            Box2=0;
            Box3=0;
            Box5aColumn1=0;
            Box5aColumn2=0;
            Box5cColumn1=0;
            Box5cColumn2=0;
            Box5dColumn1=0;
            Box5dColumn2=0;
            Box5e=0;
            Box5f=0;
            Box6=0;
            Box7=0;
            Box8=0;
            Box9=0;
            Box10=0;
            Box11=0;
            Box12=0;
            Box13=0;
            Box14=0;
            Box15=0;
            IsApplyingToNextReturn=false;
            IsLine12LessThan2500=false;
            IsMonthlyScheduleDepositor=false;
            TaxLiabilityMonth1=0;
            TaxLiabilityMonth2=0;
            TaxLiabilityMonth3=0;
            TotalLiability=0;
            IsSemiweeklyScheduleDepositor=false;
            OutputDirectory=string.Empty;
        }
    }
}
