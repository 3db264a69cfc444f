/*
 * Receives the payables tax form filter from JSON and turns it into the model find through
 * GenerateModel. Unlike its neighbours it has no constructor that takes a find, so it only works
 * in that one direction.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Zenlavo.Model.Find;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class GenerateTaxFormAPFindJsonModel
    {
        [JsonProperty]
        public bool HasTaxId { get; set; }

        [JsonProperty]
        public bool NoTaxDoc { get; set; }

        [JsonProperty]
        public Date BeginDate { get; set; }

        [JsonProperty]
        public Date EndDate { get; set; }

        [JsonConstructor]
        public GenerateTaxFormAPFindJsonModel()
        {
            // Both flags start false and both dates null when the JSON leaves them out.
            HasTaxId = false;
            NoTaxDoc = false;
            BeginDate = null;
            EndDate = null;
        }

        public GenerateTaxFormAPFind GenerateModel()
        {
            return new GenerateTaxFormAPFind
            {
                HasTaxId = HasTaxId,
                NoTaxDoc = NoTaxDoc,
                BeginDate = BeginDate,
                EndDate = EndDate,
            };
        }
    }
}
