/*
 * Carries a product code and its description between ProdCodeDataRow and JSON. It copies both
 * fields in from a row, or leaves them empty when the row is null, and copies them back out
 * through GenerateModel.
 */
using Newtonsoft.Json;
using Zenlavo.Model.GridDataSources;
using System;

namespace Zenlavo.JsonModel.GridDataSources
{
    public class ProdCodeDataRowJsonModel
    {
        [JsonConstructor]
        private ProdCodeDataRowJsonModel()
        {
            ProductCode = "";
            Description = "";
        }

        public ProdCodeDataRowJsonModel(ProdCodeDataRow r) : this()
        {
            if (r != null)
            {
                ProductCode = r.ProductCode;
                Description = r.Description;
            }
        }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        /// <summary>
        /// Builds a new ProdCodeDataRow from the current values. If either assignment throws, a
        /// blank new row is returned instead of a partly filled one.
        /// </summary>
        public ProdCodeDataRow GenerateModel()
        {
            var m = new ProdCodeDataRow();
            try
            {
                m.ProductCode = ProductCode;
                m.Description = Description;
            }
            catch (Exception)
            {
                m = new ProdCodeDataRow();
            }
            return m;
        }
    }
}
