/*
 * Writes a Date as an object with Year, Month and Day properties, and writes zeros for all three
 * when the value is null. Reads a Date back from either a string, parsed by Date.DateFromString,
 * or such an object. Reading returns null for a JSON null and for any input that throws while it
 * is parsed or built.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.Converters
{
    public class ZenlavoDateConverter : JsonConverter
    {
        #region Constructor

        #endregion

        #region Public Methods

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Date);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Date obj = value as Date;

            writer.WriteStartObject();

            if (obj != null)
            {
                writer.WritePropertyName("Year");
                writer.WriteValue(obj.Year);

                writer.WritePropertyName("Month");
                writer.WriteValue(obj.Month);

                writer.WritePropertyName("Day");
                writer.WriteValue(obj.Day);
            }
            else
            {
                // A null Date still produces an object, {"Year":0,"Month":0,"Day":0}, so readers
                // always get the three fields.
                writer.WritePropertyName("Year");
                writer.WriteValue(0);

                writer.WritePropertyName("Month");
                writer.WriteValue(0);

                writer.WritePropertyName("Day");
                writer.WriteValue(0);
            }

            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Date date = null;

            try
            {
                if (reader.TokenType == JsonToken.String)
                {
                    object value = reader.Value;

                    if (value != null)
                    {
                        date = Date.DateFromString(value.ToString());
                    }
                }
                else if (reader.TokenType == JsonToken.Null)
                {
                    date = null;
                }
                else
                {
                    // Any token that is neither a string nor null is loaded as an object. A number
                    // or an array makes JObject.Load throw. A missing Year, Month or Day makes the
                    // indexer return null and Value<int> throw. The catch turns both into a null
                    // date.
                    JObject jsonObj = JObject.Load(reader);

                    if (jsonObj == null)
                    {
                        date = null;
                    }
                    else
                    {
                        date = new Date(jsonObj["Year"].Value<int>(), jsonObj["Month"].Value<int>(), jsonObj["Day"].Value<int>());
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure ends as a null result rather than an exception reaching the
                // caller.
                date = null;
            }

            return date;
        }

        #endregion
    }
}
