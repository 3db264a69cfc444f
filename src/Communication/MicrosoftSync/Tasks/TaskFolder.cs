using System;
using Zenlavo.Http.Rest;
using NLog;
using Newtonsoft.Json;

using Zenlavo.Communication.MicrosoftSync.Common;


namespace Zenlavo.Communication.MicrosoftSync.Tasks
{
    /// <summary>
    /// Task folder returned by the service. Identity is the Id alone, so renamed copies of one
    /// folder compare equal.
    /// </summary>
    [JsonObject]
    public class TaskFolder : Common.Odata
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TaskFolder).FullName);

        string _id;
        Boolean _isDefaultFolder;
        string _name;

        [JsonConstructor]
        private TaskFolder()
        {
            _id = "";
            _isDefaultFolder = false;
            _name = "";
        }
        
        /// <summary>
        /// The unique identifier for the taskFolder.
        /// </summary>
        [JsonProperty]
        public string Id { get { return _id; } private set { _id = value; } }

        /// <summary>
        /// True if the folder is the default task folder, which is displayed as Tasks.
        /// </summary>
        [JsonProperty]
        public Boolean IsDefaultFolder { get { return _isDefaultFolder; } private set { _isDefaultFolder = value; } }

        /// <summary>
        /// The name of the task folder.
        /// </summary>
        [JsonProperty]
        public string Name { get { return _name; } private set { _name = value; } }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Names are ignored in comparisons, so equal folders may hold different names.
        /// </summary>
        public override bool Equals( object obj )
        {
            return obj != null && obj is TaskFolder && ( (TaskFolder)obj ).Id == _id;
        }

        public override int GetHashCode()
        {
            // A null Id from JSON would throw here, since only missing properties keep the empty
            // default.
            return _id.GetHashCode();
        }
    }
}
