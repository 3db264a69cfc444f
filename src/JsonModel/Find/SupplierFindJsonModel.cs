/*
 * Maps supplier search filters between JSON and SupplierFind, renaming Payee to Pay_To and back.
 * Deserialization runs through the private parameterless constructor, which sets Supplier and
 * Payee to string.Empty and the rest to null, and then applies the payload. GetModel copies
 * everything, including the inherited SmartSearchString and RefreshList, into a new SupplierFind.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class SupplierFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonConstructor]
        private SupplierFindJsonModel()
        {
            Supplier = string.Empty;
            Payee = string.Empty;
            Active = null;
            ExpireDate = null;
}

        /// <summary>
        /// Chains to the defaults, so a null supplierFind leaves Supplier and Payee empty rather
        /// than null. RefreshList is not read here.
        /// </summary>
        private SupplierFindJsonModel(SupplierFind supplierFind) : this()
        {
            if (supplierFind != null)
            {
                SmartSearchString = supplierFind.SmartSearchString;
                Supplier = supplierFind.Supplier;
                Payee = supplierFind.Pay_To;
                Active = supplierFind.Active;
                ExpireDate = supplierFind.ExpireDate;
            }
        }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Payee { get; set; }

        [JsonProperty]
        public bool? Active { get; set; }

        [JsonProperty]
        public Date ExpireDate { get; set; }

        public SupplierFind GetModel()
        {
            return new SupplierFind
            {
                SmartSearchString = this.SmartSearchString,
                Supplier = this.Supplier,
                Pay_To = this.Payee,
                Active = this.Active,
                ExpireDate = this.ExpireDate,
                RefreshList = this.RefreshList
            };
        }
    }
}
