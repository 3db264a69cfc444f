/*
 * JSON model of a postal address with five string parts. Each part maps to a JSON key named like
 * its property, which Newtonsoft.Json matches case-insensitively when reading.
 */
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class PhysicalAddress
    {

        private string _street;
        private string _city;
        private string _state;
        private string _countryOrRegion;
        private string _postalCode;

        /// <summary>
        /// Internal, so outside code cannot create one directly, but the JsonConstructor attribute
        /// lets Newtonsoft.Json use it. All parts start empty rather than null.
        /// </summary>
        [JsonConstructor]
        internal PhysicalAddress()
        {
            this._street = "";
            this._city = "";
            this._state = "";
            this._countryOrRegion = "";
            this._postalCode = "";
        }

        [JsonProperty]
        public string Street
        {
            get { return _street; }
            set { _street = value; }
        }

        [JsonProperty]
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        [JsonProperty]
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }
        [JsonProperty]
        public string CountryOrRegion
        {
            get { return _countryOrRegion; }
            set { _countryOrRegion = value; }
        }
        [JsonProperty]
        public string PostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; }
        }

        /// <summary>
        /// Only the street is returned, so city, state and postal code do not appear in text
        /// output.
        /// </summary>
        public override string ToString()
        {
            return _street;
        }
    }
}
