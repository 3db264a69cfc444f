/*
 * Holds a measurement in split display form for JSON and turns it back into the composite string.
 * The string constructor hands the text to ItemLengthWidthConversion.AdjustToDisplayComposite and
 * stores its three results. GenerateModel rebuilds a string from BaseUnit and SubUnit alone, so
 * RawData plays no part on the way back.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Products;

namespace Zenlavo.JsonModel.BusinessLogic.Products
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ItemMeasurementsJsonModel
    {
        #region Constructors

        [JsonConstructor]
        public ItemMeasurementsJsonModel()
        {
            this.RawData = "";
            this.BaseUnit = 0;
            this.SubUnit = 0;
        }

        public ItemMeasurementsJsonModel(string measurement) : this()
        {
            var conversion = ItemLengthWidthConversion.AdjustToDisplayComposite(measurement);

            this.RawData = conversion.Item1;
            this.BaseUnit = conversion.Item2;
            this.SubUnit = conversion.Item3;
        }

        #endregion

        #region Properties\Attributes

        [JsonProperty]
        public string RawData { get; set; }

        [JsonProperty]
        public int BaseUnit { get; set; }
        [JsonProperty]
        public double SubUnit { get; set; }

        #endregion

        #region Json Conversions

        /// <summary>
        /// Edits to RawData are ignored here; only BaseUnit and SubUnit feed the conversion.
        /// </summary>
        public string GenerateModel()
        {
            return ItemLengthWidthConversion.AdjustFromDisplayComposite(BaseUnit, SubUnit);
        }
        #endregion
    }
}
