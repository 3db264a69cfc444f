/*
 * Holds three lists of integer sequence numbers read from JSON through Newtonsoft.Json; the
 * constructor starts each list empty, so a property absent from the JSON leaves an empty list
 * instead of null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zenlavo.Model.Composite
{
    public class ProductSetsParameters
    {
        [JsonProperty]
        public List<int> ProductSeqNums { get; set; }
        [JsonProperty]
        public List<int> RemoveFromSet { get; set; }
        [JsonProperty]
        public List<int> AddToSet { get; set; }

        [JsonConstructor]
        public ProductSetsParameters()
        {
            this.ProductSeqNums = new List<int>();
            this.RemoveFromSet = new List<int>();
            this.AddToSet = new List<int>();
        }
    }
}
