/*
 * Represents a help-center label with its URL and name, bound to and from JSON by Json.NET; Url is
 * read-only to callers, while Name can be changed.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.Endpoints.ZenDesk.Help
{
    public class Label : ZObject
    {
        private String _url;
        private String _name;

        public Label()
        {
            this._url = "";
            this._name = "";
        }

        #region "Properties"

        #region "Url"

        [JsonProperty(PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public String Url
        {
            get { return this._url; }
            private set { this._url = value; }
        }

        #endregion

        #region "Name"

        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public String Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        #endregion

        #endregion

        #region "Standard Overrides"

        /// <summary>
        /// Returns the name, which starts as an empty string.
        /// </summary>
        public override String ToString()
        {
            return this._name;
        }

        /// <summary>
        /// Labels compare equal by the inherited Id alone, so two labels with the same Name but
        /// different Ids are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is Label
                && ((Label)obj).Id == this.Id;
        }

        #endregion
    }
}
