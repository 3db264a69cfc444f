/*
 * Reduces customer grid rows to a customer name and business name that Json.NET can serialize. Get
 * maps a list through the row constructor.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class CustomerLightWeightDataRowJsonModel
    {
        /// <summary>
        /// Json.NET uses this, and the row constructor chains to it, so a null row or a missing key
        /// leaves an empty string.
        /// </summary>
        [JsonConstructor]
        private CustomerLightWeightDataRowJsonModel()
        {
            CustomerName = "";
            BusinessName = "";
        }   

        public CustomerLightWeightDataRowJsonModel(Zenlavo.Model.GridDataSources.CustomerLightWeightDataRow dr) : this()
        {
            if (dr != null)
            {
                this.CustomerName = dr.CustomerName;
                this.BusinessName = dr.BusinessName;
            }
        }

        [JsonProperty]
        public string CustomerName { get; private set; }

        [JsonProperty]
        public string BusinessName { get; private set; }

        /// <summary>
        /// A null list gives an empty list. Each element becomes one entry, and a null element
        /// becomes an entry with both names empty.
        /// </summary>
        public static List<CustomerLightWeightDataRowJsonModel> Get(List<Zenlavo.Model.GridDataSources.CustomerLightWeightDataRow> rows)
        {
            List<CustomerLightWeightDataRowJsonModel> rtn = new List<CustomerLightWeightDataRowJsonModel>();

            if (rows != null)
            {
                foreach (var row in rows)
                {
                    rtn.Add(new CustomerLightWeightDataRowJsonModel(row));
                }
            }

            return rtn;
        }
    }
}
