/*
 * Turns e-commerce vendor entries into JSON models that hold only the vendor name and sender ID.
 * It converts either one entry at a time or a whole dictionary at once through GetJsonModelList.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.ECommerce.Setup;
using NLog;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.ECommerce.Setup
{
    /// <summary>
    /// Summary description for EcommerceVendorListJsonModel.
    /// </summary>
    [JsonObject]
    public class EcommerceVendorListJsonModel
    {
        [JsonProperty]
        public string VendorName { get; set; }

        [JsonProperty]
        public string SenderID { get; set; }

        /// <summary>
        /// The defaults are empty strings, not null, so JSON missing either field still gives
        /// strings.
        /// </summary>
        [JsonConstructor]
        public EcommerceVendorListJsonModel()
        {
            VendorName = "";
            SenderID = "";
        }

        public EcommerceVendorListJsonModel(VendorList vendor)
            : this()
        {
            VendorName = vendor.VendorName;
            SenderID = vendor.SenderID;
        }

        /// <summary>
        /// Drops the dictionary keys and keeps one model per value, in the dictionary's enumeration
        /// order; an empty dictionary gives an empty list.
        /// </summary>
        public static List<EcommerceVendorListJsonModel> GetJsonModelList(Dictionary<string, VendorList> vendors)
        {
            List<EcommerceVendorListJsonModel> result = new List<EcommerceVendorListJsonModel>();
            foreach (KeyValuePair<string, VendorList> pair in vendors)
            {
                result.Add(new EcommerceVendorListJsonModel(pair.Value));
            }
            return result;
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(EcommerceVendorListJsonModel).FullName);
    }//end class EcommerceVendorListJsonModel
}//end namespace Zenlavo.JsonModel.BusinessLogic.ECommerce.Setup
