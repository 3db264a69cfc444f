/*
 * Holds a response value and an optional time for JSON, starting at None with no time.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;
using System;

namespace Zenlavo.Communication.MicrosoftSync.Calendar
{
    [JsonObject]
    public class ResponseStatus
    {
        private ResponseType _response;
        private DateTime? _time;


        [JsonConstructor]
        public ResponseStatus()
        {
            _response = ResponseType.None;
            _time = null;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ResponseType.None)]
        public ResponseType Response { get => _response; set => _response = value; }
        /// <summary>
        /// This property lacks JsonProperty, yet under JsonObject's default opt-out member handling
        /// it is still read and written as a public property.
        /// </summary>
        public DateTime? Time { get => _time; set => _time = value; }
    }
}
