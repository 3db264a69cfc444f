using System;
using Newtonsoft.Json;
using Zenlavo.Communication.MicrosoftSync.Common;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Common
{
    /***
     *  https://docs.microsoft.com/en-us/graph/api/resources/baseitem?view=graph-rest-1.0
     */
    [JsonObject]
    public class BaseItem : OData
    {
        // <summary>The unique identifier for the item.  Read-only.</summary>
        private string _id;

        // <summary>Identity of the user who created the item.</summary>
        private IdentitySet _createdBy;

        // <summary>Date and time of item creation. Read-only.</summary>
        private DateTime? _createdDateTime;

        // <summary>User-provided description of the item.</summary>
        private string _description;

        // <summary>ETag for the item.Read-only.</summary>
        private string _eTag;

        // <summary>Identity of the user who last modified the item.</summary>
        private IdentitySet _lastModifiedBy;

        // <summary>Date and time the item was last modified.Read - only.</summary>
        private DateTime? _lastModifiedDateTime;

        // <summary>The name of the item.</summary>
        private string _name;

        // <summary>Parent information, if the item has a parent.</summary>
        private ItemReference _parentReference;

        // <summary>URL that displays the resource in the browser.Read-only.</summary>
        private string _webUrl;

        /// <summary>
        /// Protected so only subclasses and the deserializer can create items. The fields are
        /// initialised before the deserializer fills any of them.
        /// </summary>
        [JsonConstructor]
        protected BaseItem()
        {
            // Id starts as "" so Equals and GetHashCode work on an item that has no id in its
            // JSON.
            _id = "";
            _createdBy = null;
            _createdDateTime = null;
            _description = "";
            _eTag = "";
            _lastModifiedBy = null;
            _lastModifiedDateTime = null;
            _name = "";
            _parentReference = null;
            _webUrl = "";
        }


        #region Properties
        /// <summary>The unique identifier for the item.  Read-only.</summary>
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        /// <summary>Identity of the user who created the item.</summary>
        [JsonProperty(PropertyName = "createdBy", NullValueHandling = NullValueHandling.Ignore)]
        public IdentitySet CreatedBy
        {
            get { return _createdBy;  }
            private set { _createdBy = value; }
        }

        /// <summary>Date and time of item creation. Read-only.</summary>
        [JsonProperty(PropertyName = "createdDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreatedDateTime
        {
            get { return _createdDateTime; }
            private set { _createdDateTime = value; }
        }

        /// <summary>User-provided description of the item.</summary>
        [JsonProperty(PropertyName = "description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description
        {
            get { return _description; }
            private set { _description = value; }
        }

        /// <summary>ETag for the item.Read-only.</summary>
        [JsonProperty(PropertyName = "eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag
        {
            get { return _eTag; }
            private set { _eTag = value; }
        }

        /// <summary>Identity of the user who last modified the item.</summary>
        [JsonProperty(PropertyName = "lastModifiedBy", NullValueHandling = NullValueHandling.Ignore)]
        public IdentitySet LastModifiedBy
        {
            get { return _lastModifiedBy; }
            private set { _lastModifiedBy = value; }
        }

        /// <summary>Date and time the item was last modified.Read - only.</summary>
        [JsonProperty(PropertyName = "lastModifiedDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastModifiedDateTime
        {
            get { return _lastModifiedDateTime; }
            private set { _lastModifiedDateTime = value; }
        }

        /// <summary>The name of the item.</summary>
        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        /// <summary>Parent information, if the item has a parent.</summary>
        [JsonProperty(PropertyName = "parentReference", NullValueHandling = NullValueHandling.Ignore)]
        public ItemReference ParentReference
        {
            get { return _parentReference; }
            private set { _parentReference = value; }
        }

        /// <summary>URL that displays the resource in the browser.Read-only.</summary>
        [JsonProperty(PropertyName = "webUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string WebUrl
        {
            get { return _webUrl; }
            private set { _webUrl = value; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Uses the name, not the id, so two items that compare equal may print differently.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Any two BaseItem instances with the same Id are equal, including instances of different
        /// subclasses.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is BaseItem && ((BaseItem)obj).Id == _id;
        }

        public override int GetHashCode()
        {
            // Throws if the JSON carried an explicit null id, since that overwrites the ""
            // default.
            return _id.GetHashCode();
        }
        #endregion
    }
}
