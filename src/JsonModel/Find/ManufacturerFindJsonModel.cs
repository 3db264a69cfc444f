/*
 * JSON filter for manufacturer lookups by name and pay-to value, convertible from and back to a
 * ManufacturerFind. GetModel also passes on the inherited RefreshList.
 */
namespace Zenlavo.JsonModel.Find
{
    using Newtonsoft.Json;
    using Zenlavo.Model.Find;

    [JsonObject]
    public class ManufacturerFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonProperty()]
        public string Manufacturer { get; set; }

        [JsonProperty()]
        public string PayTo { get; set; }

        [JsonConstructorAttribute]
        private ManufacturerFindJsonModel()
        {
            this.Manufacturer = "";
            this.PayTo = "";
        }

        /// <summary>
        /// Runs this() first, so a null manufacturerFind leaves the empty-string defaults in place
        /// instead of throwing.
        /// </summary>
        public ManufacturerFindJsonModel(ManufacturerFind manufacturerFind) : this()
        {
            if (manufacturerFind != null)
            {
                this.Manufacturer = manufacturerFind.Manufacturer;
                this.PayTo = manufacturerFind.PayTo;
            }
        }

        public ManufacturerFind GetModel()
        {
            return new ManufacturerFind
            {
                Manufacturer = Manufacturer,
                PayTo = PayTo,
                RefreshList = RefreshList,
            };
        }
    }
}
