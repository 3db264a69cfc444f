/*
 * Input for DeliverLines, serialized with Json.NET except Order, which is excluded and must be set
 * before DeliverLines is constructed because its constructor reads it.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public class DeliverLinesParameters
    {
        [JsonProperty]
        public bool DoingExpress { get; set; }

        [JsonProperty]
        public bool DoingPT { get; set; }

        [JsonProperty]
        public Date DeliveryDate { get; set; }

   

        [JsonIgnore]
        public Order Order { get; set; }

        [JsonProperty]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Zero means no delivery ticket batch.
        /// </summary>
        [JsonProperty]
        public int DeliveryTicketBatchNumber { get; set; }

        [JsonProperty]
        public List<int> SelectedLineNumbers { get; set; }

        public DeliverLinesParameters()
        {
            // Express mode is on unless the caller turns it off.
            DoingExpress = true;
            DeliveryDate = null;
            Order = null;
            DeliveryTicketBatchNumber = 0;
            SelectedLineNumbers=null;
         
        }

      
    }
}
