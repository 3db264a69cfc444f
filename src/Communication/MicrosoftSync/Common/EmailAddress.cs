/*
 * A display name and an address for JSON, both starting empty.
 */
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class EmailAddress
    {

        private string _name;
        private string _address;

        [JsonConstructor]
        public EmailAddress()
        {
            _name = "";
            _address = "";
        }

        /// <summary>
        /// Sets only the address; Name stays empty.
        /// </summary>
        public EmailAddress(string emailAddress) : this()
        {
            _address = emailAddress;
        }

        [JsonProperty]
        public string Name { get => _name; set => _name = value; }
        [JsonProperty]
        public string Address { get => _address; set => _address = value; }

        /// <summary>
        /// Returns the address alone, without the name, so formatting an instance prints just the
        /// address.
        /// </summary>
        public override string ToString()
        {
            return _address;
        }
    }
}
