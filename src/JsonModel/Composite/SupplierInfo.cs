/*
 * Holds a supplier's name, account number, email and phone for JSON output. The internal
 * constructor looks the supplier up through Supplier.Get with the given string and copies those
 * four values. If no supplier is found, every field stays an empty string.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>Defines a JSON model for supplier information</summary>
    [JsonObject]
    public class SupplierInfo
    {
        /// <summary>
        /// Json.NET uses this constructor, so properties absent from the JSON stay empty strings.
        /// </summary>
        [JsonConstructor]
        public SupplierInfo()
        {
            this.Name = "";
            this.AccountNumber = "";
            this.Email = "";
            this.Phone = "";
        }

        internal SupplierInfo(string supplier) : this()
        {
            var supplierInstance = Supplier.Get(supplier);
            if(null != supplierInstance)
            {
                this.Name = supplierInstance.Description;
                this.AccountNumber = supplierInstance.Account_No;
                this.Email = supplierInstance.EMail;
                this.Phone = supplierInstance.Payee_Cont_Phone;
            }
        }

        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string AccountNumber { get; private set; }

        [JsonProperty]
        public string Email { get; private set; }

        [JsonProperty]
        public string Phone { get; private set; }
    }
}
