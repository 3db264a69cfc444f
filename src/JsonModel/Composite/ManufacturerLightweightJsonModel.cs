/*
 * Carries a manufacturer's name, pay-to and sequence number as JSON, built either empty for
 * deserialization or from a ManufacturerComposite.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel.Composite
{
    public class ManufacturerLightweightJsonModel
    {
        [JsonProperty]
        public string Manufacturer { get; set; }
        [JsonProperty]
        public string PayTo { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonConstructor]
        public ManufacturerLightweightJsonModel()
        {
            Manufacturer = "";
            PayTo = "";
            SeqNum = 0;
        }

        /// <summary>
        /// Reads inManf's members directly, so the argument must not be null.
        /// </summary>
        public ManufacturerLightweightJsonModel(ManufacturerComposite inManf)
        {
            Manufacturer = inManf.Manufacturer;
            PayTo = inManf.PayTo;
            SeqNum = inManf.SeqNum;
        }
    }
}
