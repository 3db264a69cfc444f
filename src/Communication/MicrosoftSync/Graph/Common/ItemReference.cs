using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Common
{
    /***
    *  https://docs.microsoft.com/en-us/graph/api/resources/itemreference?view=graph-rest-1.0
    */
    [JsonObject]
    public class ItemReference
    {
        // <summary> returns the DriveId of the item</summary>
        private string _driveId;

        // <summary>Identifies the type of drive.	Supports: Documents, Photos, Music, or Recordings.</summary>
        private DriveType _driveType;

        // <summary>Unique identifier for the item.Read-only.</summary>
        private string _id;

        // <summary>The name of the item being referenced.	Read-only.</summary>
        private string _name;

        // <summary>Path that can be used to navigate to the item.Read-only.</summary>
        private string _path;

        // <summary>A unique identifier for a shared resource that can be accessed via the Shares API.</summary>
        private string _shareId;

        // <summary>Returns identifiers useful for SharePoint REST compatibility.Read-only.	Varies</summary>
        private SharePointIds _sharepointIds;


        /// <summary>
        /// Only reachable by the deserializer. The defaults below remain wherever the JSON omits a
        /// field.
        /// </summary>
        [JsonConstructor]
        private ItemReference()
        {
            _driveId = "";
            // This must match the converter default on DriveType, so a missing or unrecognised
            // driveType reads as personal either way.
            _driveType = DriveType.personal;
            _id = "";
            _name = "";
            _path = "";
            _shareId = "";
            // Stays null when the service sends no SharePoint ids, and is then dropped from any
            // later serialization.
            _sharepointIds = null;
        }


        #region Properties
        /// <summary>Returns the DriveId of the item.</summary>
        [JsonProperty(PropertyName = "driveId", NullValueHandling = NullValueHandling.Ignore)]
        public string DriveId
        {
            get { return _driveId; }
            private set { _driveId = value; }
        }

        /// <summary>Identifies the type of drive. Supports: Documents, Photos, Music, or Recordings.</summary>
        [JsonProperty(PropertyName = "driveType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoEnumConverter), DriveType.personal)]
        public DriveType DriveType
        {
            get { return _driveType; }
            private set { _driveType = value; }
        }

        /// <summary>Unique identifier for the item.Read-only.</summary>
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        /// <summary>The name of the item being referenced.	Read-only.</summary>
        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }


        /// <summary>Path that can be used to navigate to the item.Read-only.</summary>
        [JsonProperty(PropertyName = "path", NullValueHandling = NullValueHandling.Ignore)]
        public string Path
        {
            get { return _path; }
            private set { _path = value; }
        }

        /// <summary>A unique identifier for a shared resource that can be accessed via the Shares API.</summary>
        [JsonProperty(PropertyName = "shareId", NullValueHandling = NullValueHandling.Ignore)]
        public string ShareId
        {
            get { return _shareId; }
            private set { _shareId = value; }
        }

        /// <summary>Returns identifiers useful for SharePoint REST compatibility.Read-only.	Varies</summary>
        [JsonProperty(PropertyName = "sharepointIds", NullValueHandling = NullValueHandling.Ignore)]
        public SharePointIds SharepointIds
        {
            get { return _sharepointIds;}
            private set { _sharepointIds = value; }
        }
        #endregion

        #region Functions
        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// References with the same Id are equal regardless of drive, path or name.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ItemReference && ((ItemReference)obj).Id == _id;
        }

        public override int GetHashCode()
        {
            // An explicit null id in the JSON makes this throw.
            return _id.GetHashCode();
        }
        #endregion
    }
}
