/*
 * Holds the OData annotations @odata.etag and @odata.context read from JSON; the private setters
 * mean only deserialization fills them, and the protected constructor lets only subclasses such as
 * BaseItem be built.
 */
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Common
{
    [JsonObject]
    public class OData
    {
        private string _odataEtag;
        private string _odataContext;

        [JsonConstructor]
        protected OData()
        {
            // Starts as an empty string; since nulls are ignored, a JSON null leaves this value in
            // place rather than null.
            _odataEtag = "";
            _odataContext = "";
        }


        #region Properties
        /// <summary>ETag for the item.Read-only.</summary>
        [JsonProperty(PropertyName = "@odata.etag", NullValueHandling = NullValueHandling.Ignore)]
        public string OdataEtag
        {
            get { return _odataEtag; }
            private set { _odataEtag = value; }
        }

        /// <summary>OData context of the item.Read-only.</summary>
        [JsonProperty(PropertyName = "@odata.context", NullValueHandling = NullValueHandling.Ignore)]
        public string OdataContext
        {
            get { return _odataContext; }
            private set { _odataContext = value; }
        }
        #endregion
    }
}
