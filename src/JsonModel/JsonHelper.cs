/*
 * Small JSON helpers: wrapping a value under a named property, reading a property without regard
 * to case, and passing telephone strings through the Customer formatting methods.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel
{
    public static class JsonHelper
    {
        public static string SerializeWithProperty(string propertyName, object obj, Dictionary<string, object> extraValues = null)
        {
            string output = null;

            try
            {
                if (propertyName != null)
                {
                    // Builds {propertyName: obj} and appends each extra pair beside it. A repeated
                    // name makes JObject.Add throw, which the catch turns into a null result.
                    JToken propValue = JToken.FromObject(obj);
                    JObject prop = new JObject(new JProperty(propertyName, propValue));

                    if (extraValues != null)
                    {
                        foreach (KeyValuePair<string, object> pair in extraValues)
                        {
                            prop.Add(new JProperty(pair.Key, pair.Value));
                        }
                    }

                    // JToken.ToString writes indented JSON, while the null-name branch below
                    // writes compact JSON.
                    output = prop.ToString();
                }
                else
                {
                    output = JsonConvert.SerializeObject(obj);
                }
            }
            catch (Exception)
            {
                output = null;
            }

            return output;
        }

        public static JToken GetToken(this JObject jObject, string propertyName)
        {
            JToken output = null;

            if (jObject != null && !string.IsNullOrWhiteSpace(propertyName))
            {
                // Matches the name ignoring case. A missing property, a null object or a blank
                // name all give null.
                if (!jObject.TryGetValue(propertyName, StringComparison.InvariantCultureIgnoreCase, out output))
                {
                    output = null;
                }
            }

            return output;
        }

        public static string TelephoneToJson(this string telephone)
        {
            return Model.Common.Customer.UnFormatTelephone(telephone);
        }

        public static string TelephoneFromJson(string telephone)
        {
            return Model.Common.Customer.FormatTelephone(telephone);
        }
    }
}
