/*
 * Carries the four supplier fields SeqNum, Supplier, Payee and Active, copied from a
 * SupplierDataRow or filled by Json.NET.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.GridDataSources;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>Defines a lightweight JSON model for the Supplier class</summary>
    [JsonObject]
    public class SupplierLightweightJsonModel
    {
        [JsonConstructor]
        public SupplierLightweightJsonModel()
        {
            this.SeqNum = 0;
            this.Supplier = "";
            this.Payee = "";
            // Active defaults to true here, while the composite supplier model defaults it to
            // false.
            this.Active = true;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor; it sets all four properties itself.
        /// </summary>
        public SupplierLightweightJsonModel(SupplierDataRow supplierDataRow)
        {
            this.SeqNum = supplierDataRow.SeqNum;
            this.Supplier = supplierDataRow.Supplier;
            this.Payee = supplierDataRow.Pay_To;
            this.Active = supplierDataRow.Active;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Payee { get; set; }

        [JsonProperty]
        public bool Active { get; set; }
    }
}
