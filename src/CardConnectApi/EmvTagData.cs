/*
 * Receives EMV tag values from a card transaction, all as strings with private setters that only
 * the deserializer fills.
 */
using Newtonsoft.Json;

using System;

namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class EmvTagData {
        [JsonProperty]
        public String TVR { get; private set; }
        [JsonProperty]
        public String ARC { get; private set; }
        [JsonProperty]
        public String PIN { get; private set; }
        [JsonProperty]
        public String Signature { get; private set; }
        [JsonProperty]
        public String Mode { get; private set; }
        [JsonProperty]
        public String TSI { get; private set; }
        /// <summary>
        /// Some JSON keys contain spaces, so explicit names map "Network Label", "Entry method" and
        /// "Application Label" onto these properties.
        /// </summary>
        [JsonProperty("Network Label")]
        public String NetworkLabel { get; private set; }
        [JsonProperty]
        public String AID { get; private set; }
        [JsonProperty]
        public String IAD { get; private set; }
        [JsonProperty("Entry method")]
        public String EntryMethod { get; private set; }
        [JsonProperty("Application Label")]
        public String ApplicationLabel { get; private set; }
        /// <summary>
        /// Sets nothing, so any tag absent from the JSON stays null.
        /// </summary>
        [JsonConstructor]
        public EmvTagData() {
        }
    }
}
