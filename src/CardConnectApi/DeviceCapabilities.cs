/*
 * Receives a device's reported capabilities from JSON: two screen dimensions and six feature
 * flags.
 */
using Newtonsoft.Json;


namespace Zenlavo.CardConnectApi {
    [JsonObject]
    public class DeviceCapabilities {
        [JsonProperty]
        public int ScreenDimensionX { get; private set; }
        [JsonProperty]
        public int ScreenDimensionY { get; private set; }
        [JsonProperty]
        public bool PinPad { get; private set; }
        [JsonProperty]
        public bool Msr { get; private set; }
        [JsonProperty]
        public bool Emv { get; private set; }
        [JsonProperty]
        public bool Nfc { get; private set; }
        [JsonProperty]
        public bool Signature { get; private set; }
        [JsonProperty]
        public bool Printer { get; private set; }
        /// <summary>
        /// Starts every value at zero or false, so a capability missing from the JSON reads as
        /// absent. The deserializer can still fill the private setters because each property
        /// carries [JsonProperty].
        /// </summary>
        [JsonConstructor]
        public DeviceCapabilities() {
            ScreenDimensionX = 0;
            ScreenDimensionY = 0;
            PinPad = false;
            Msr = false;
            Emv = false;
            Nfc = false;
            Signature = false;
            Printer = false;
        }
    }

}
