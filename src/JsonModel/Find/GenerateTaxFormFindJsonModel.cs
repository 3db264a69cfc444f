/*
 * Carries the inputs for generating tax forms from JSON into a GenerateTaxFormFind. These are a
 * date range, a tax year, void handling, FICA and Medicare limits and two localities, and
 * GenerateModel copies each one field for field.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class GenerateTaxFormFindJsonModel
    {
        [JsonProperty()]
        public Date BeginDate { get; set; }

        [JsonProperty()]
        public Date EndDate { get; set; }

        [JsonProperty()]
        public int TaxYear { get; set; }

        [JsonProperty()]
        public bool IgnoreVoids { get; set; }

        [JsonProperty()]
        public double FicaLimit { get; set; }

        [JsonProperty()]
        public double MedicareLimit { get; set; }

        [JsonProperty()]
        public string Locality1 { get; set; }

        [JsonProperty()]
        public string Locality2 { get; set; }

        /// <summary>
        /// Json.NET calls this first and then sets only the properties present in the JSON, so
        /// these values are what an omitted field ends up as.
        /// </summary>
        [JsonConstructorAttribute]
        public GenerateTaxFormFindJsonModel()
        {
            BeginDate = null;
            EndDate = null;
            TaxYear = 0;
            FicaLimit = 0.0;
            MedicareLimit = 0.0;
            IgnoreVoids = false;
            // The localities default to empty strings rather than null, while the dates stay null
            // and the numbers stay zero when the JSON leaves them out.
            Locality1 = "";
            Locality2 = "";
        }

        public GenerateTaxFormFind GenerateModel()
        {
            return new GenerateTaxFormFind()
            {
                BeginDate = BeginDate,
                EndDate = EndDate,
                TaxYear = TaxYear,
                IgnoreVoids = IgnoreVoids,
                FicaLimit = FicaLimit,
                MedicareLimit = MedicareLimit,
                Locality1 = Locality1,
                Locality2 = Locality2
            };
        }
    }
}
