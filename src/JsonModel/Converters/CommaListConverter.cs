using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Zenlavo.JsonModel.Converters
{
    /// <summary>
    /// Writes a list as a single comma-separated string and reads such a string back as a list of
    /// strings.
    /// </summary>
    public class CommaListConverter : JsonConverter
    {
        #region Constructor

        public CommaListConverter()
        {
        }

        #endregion

        #region Public Methods

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            
            IList objs = (IList) value;
            StringBuilder sb = new StringBuilder();
            bool first = true;

            foreach(var obj in objs)
            {
                if(obj != null)
                {
                    // Null items are skipped, so [1, null, 2] is written as "1,2".
                    sb.Append((first ? "" : ",") + obj.ToString());
                    first = false;
                }
            }

            writer.WriteValue(sb.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            List<Object> items = new List<object>();

            if (reader.TokenType != JsonToken.Null)
            {
                // Reads the value of the current token.
                string strVal = reader.Value as string;

                if (strVal != null)
                {
                    // Items are not trimmed: "a, b" gives "a" and " b". An empty string gives one
                    // empty item.
                    string[] arrVals = strVal.Split(new char[] { ',' });;

                    foreach (string strValue in arrVals)
                    {
                        items.Add(strValue);
                    }
                }
            }

            // The strings as a List<object>, empty for null; a property of another list type, such as
            // List<string>, gets them converted to its own type.
            return objectType.IsInstanceOfType(items) ? items : JArray.FromObject(items).ToObject(objectType);
        }

        public override bool CanConvert(Type objectType)
        {
            //Do not trigger for IList types as this converter uses JSON.NET to provide list conversion as well
            return (objectType as IList != null);
        }

        #endregion
    }
}
