/*
 * A place for JSON: a display name, a postal address, coordinates and an email address. The
 * internal constructor creates the nested address and coordinate objects, so a new Location, such
 * as the one a new Event holds, has no null parts.
 */
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class Location
    {
        private string _displayName;
        private PhysicalAddress _address;
        private GeoCoordinates _coordinates;
        private string _locationEmailAddress;

        [JsonConstructor]
        internal Location()
        {
            _displayName = "";
            _address = new PhysicalAddress();
            _coordinates = new GeoCoordinates();
            _locationEmailAddress = "";
        }

        [JsonProperty]
        public string DisplayName { get => _displayName; set => _displayName = value; }
        [JsonProperty]
        public PhysicalAddress Address { get => _address; set => _address = value; }
        [JsonProperty]
        public GeoCoordinates Coordinates { get => _coordinates; set => _coordinates = value; }
        [JsonProperty]
        public string LocationEmailAddress { get => _locationEmailAddress; set => _locationEmailAddress = value; }

        /// <summary>
        /// Only the display name is printed; address and coordinates are left out.
        /// </summary>
        public override string ToString()
        {
            return _displayName;
        }
    }
}
