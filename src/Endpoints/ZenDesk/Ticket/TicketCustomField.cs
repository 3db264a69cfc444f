/*
 * Pairs the inherited Id with a string value for one entry in a ticket's custom_fields list, bound
 * by Json.NET.
 */
using Newtonsoft.Json;
using Zenlavo.Endpoints.ZenDesk.Core;

namespace Zenlavo.Endpoints.ZenDesk.Ticket
{
    public class TicketCustomField : ZObject
    {
        private string _value;

        public TicketCustomField()
        {
            this._value = "";
        }

        #region "Properties"

        [JsonProperty(PropertyName = "value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        #endregion

        #region "Standard Overrides"

        /// <summary>
        /// Returns the stored value, which is empty until one is assigned.
        /// </summary>
        public override string ToString()
        {
            return this._value;
        }

        /// <summary>
        /// Entries match on Id alone, so two entries with the same Id but different values count as
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is TicketCustomField
                && ((TicketCustomField)obj).Id == this.Id;
        }

        #endregion
    }
}
