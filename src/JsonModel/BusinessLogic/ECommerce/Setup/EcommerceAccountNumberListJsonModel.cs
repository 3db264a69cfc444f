/*
 * Holds a list of e-commerce account numbers for JSON, copied from the caller's list into a list
 * that this object owns.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.ECommerce.Setup;
using Zenlavo.BusinessLogic.OrderEntry;
using NLog;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.BusinessLogic.ECommerce.Setup
{
    /// <summary>
    /// Summary description for EcommerceAccountNumberListJsonModel.
    /// </summary>
    [JsonObject]
    public class EcommerceAccountNumberListJsonModel
    {
        [JsonProperty]
        public List<string> AccountNumbers { get; set; }

        /// <summary>
        /// Starting with an empty list means JSON without AccountNumbers still gives a non-null
        /// list.
        /// </summary>
        [JsonConstructor]
        public EcommerceAccountNumberListJsonModel()
        {
            AccountNumbers = new List<string>();
        }

        /// <summary>
        /// Copies each number in order and keeps duplicates, so later changes to the caller's list
        /// do not appear here.
        /// </summary>
        public EcommerceAccountNumberListJsonModel(List<string> accountNumbers)
            : this()
        {
            foreach (string accNbr in accountNumbers)
            {
                AccountNumbers.Add(accNbr);
            }
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(EcommerceVendorListJsonModel).FullName);
    }//end class EcommerceAccountNumberListJsonModel
}//end namespace Zenlavo.JsonModel.BusinessLogic.ECommerce.Setup
