/*
 * Five coordinate numbers for JSON, all zero until set. The constructor is internal, so code
 * outside this assembly obtains instances through JSON or through a Location.
 */
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class GeoCoordinates
    {
        private double _altitude;
        private double _latitude;
        private double _longitude;
        private double _accuracy;
        private double _altitudeAccuracy;


        [JsonConstructor]
        internal GeoCoordinates()
        {
            _altitude = 0;
            _latitude = 0;
            _longitude = 0;
            _accuracy = 0;
            _altitudeAccuracy = 0;
        }

        [JsonProperty]
        public double Altitude { get => _altitude; set => _altitude = value; }
        [JsonProperty]
        public double Latitude { get => _latitude; set => _latitude = value; }
        [JsonProperty]
        public double Longitude { get => _longitude; set => _longitude = value; }
        [JsonProperty]
        public double Accuracy { get => _accuracy; set => _accuracy = value; }
        [JsonProperty]
        public double AltitudeAccuracy { get => _altitudeAccuracy; set => _altitudeAccuracy = value; }

        /// <summary>
        /// Prints latitude, a space, then longitude in the current culture's number format. For
        /// example, 47.5 and 8.25 give "47.5 8.25", or "47,5 8,25" where the comma is the decimal
        /// mark. Altitude and accuracy are left out.
        /// </summary>
        public override string ToString()
        {
            return _latitude.ToString() + " " + _longitude.ToString();
        }
    }
}
