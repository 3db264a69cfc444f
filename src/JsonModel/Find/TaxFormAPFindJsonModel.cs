/*
 * Maps a payables tax form filter that holds one supplier string between JSON and the model find.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class TaxFormAPFindJsonModel
    {
        [JsonProperty]
        public string Supplier { get; set; }

        [JsonConstructor]
        public TaxFormAPFindJsonModel()
        {
            Supplier = "";
        }

        /// <summary>
        /// find must be non-null; its Supplier is copied as it is.
        /// </summary>
        public TaxFormAPFindJsonModel(TaxFormAPFind find)
        {
            Supplier = find.Supplier;
        }

        public TaxFormAPFind GenerateModel()
        {
            return new TaxFormAPFind
            {
                Supplier = Supplier,
            };
        }
    }
}
