/*
 * JSON filter for product-code lookups by code, description and inventory type. GetModel turns it
 * into a ProdCodeFind together with the inherited RefreshList.
 */
namespace Zenlavo.JsonModel.Find
{
    using Newtonsoft.Json;
    using Zenlavo.Model.Find;
    using Zenlavo.Model.Flags;

    [JsonObject]
    public class ProdCodeFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonProperty()]
        public string ProductCode { get; set; }

        [JsonProperty()]
        public string Description { get; set; }

        [JsonProperty()]
        public InventoryTypeForFind ProductCodeType { get; set; }

        [JsonConstructorAttribute]
        private ProdCodeFindJsonModel()
        {
            this.ProductCode = "";
            this.Description = "";
            // If the JSON leaves them out, the type filter stays at InventoryTypeForFind.All, and
            // code and description stay empty strings.
            this.ProductCodeType = InventoryTypeForFind.All;
        }

        /// <summary>
        /// Chains to this() first, so a null pcFind yields the defaults rather than an exception.
        /// </summary>
        private ProdCodeFindJsonModel(ProdCodeFind pcFind) : this()
        {
            if (pcFind != null)
            {
                this.ProductCode = pcFind.ProductCode;
                this.Description = pcFind.Description;
                this.ProductCodeType = pcFind.ProductCodeType;
            }
        }

        public ProdCodeFind GetModel()
        {
            return new ProdCodeFind
            {
                ProductCode = ProductCode,
                Description = Description,
                ProductCodeType = ProductCodeType,
                RefreshList = RefreshList,
            };
        }
    }
}
