/*
 * Base class for Graph JSON models that holds three OData annotations: @odata.context, @odata.id
 * and @odata.etag. Subclasses inherit this mapping when Newtonsoft.Json reads or writes them.
 */
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public abstract class Odata
    {

        private string _context;
        private string _id;
        private string _etag;

        /// <summary>
        /// All three values start empty; with NullValueHandling.Ignore, a JSON null leaves them
        /// empty instead of setting null.
        /// </summary>
        [JsonConstructor]
        protected Odata()
        {
            this._context = "";
            this._id = "";
            this._etag = "";
        }

        [JsonProperty(PropertyName = "@odata.context", NullValueHandling = NullValueHandling.Ignore)]
        public string OdataContext
        {
            get
            {
                return this._context;
            }
            private set
            {
                this._context = value;
            }
        }

        [JsonProperty(PropertyName = "@odata.id", NullValueHandling = NullValueHandling.Ignore)]
        public string OdataId
        {
            get
            {
                return this._id;
            }
            private set
            {
                this._id = value;
            }
        }

        [JsonProperty(PropertyName = "@odata.etag", NullValueHandling = NullValueHandling.Ignore)]
        public string OdatEtag
        {
            get
            {
                return this._etag;
            }
            private set
            {
                this._etag = value;
            }
        }

        /// <summary>
        /// Newtonsoft.Json calls ShouldSerialize plus the property name before writing, so the
        /// context is read from responses but never written into outgoing JSON.
        /// </summary>
        public bool ShouldSerializeOdataContext()
        {
            return false;
        }
    }
}
