/*
 * Json.NET model for a session that holds start and end times, a user and a comment, read and
 * written under the JSON names set on each property.
 */
namespace Zenlavo.BusinessLogic._2020
{
    using System;
    using Newtonsoft.Json;

    [JsonObject]
    public class Session
    {
        /// <summary>
        /// The constructor is private, so this attribute is what lets Json.NET create the object.
        /// Properties missing from the JSON keep the defaults set here.
        /// </summary>
        [JsonConstructor]

        Session()
        {
            StartSession = null;
            EndSession = null;
            User = "";
            Comment = "";
        }

        [JsonProperty("start session")]
        public DateTime? StartSession { get; set; }
        [JsonProperty("end session")]
        public DateTime? EndSession { get; set; }
        [JsonProperty("user")]
        public string User { get; set; }
        [JsonProperty("comment")]
        public string Comment { get; set; }
    }
}
