/*
 * Handles Time values the way the date converter handles Date. Values are written as an object
 * with Hour, Minute and Second, with zeros when the value is null, and are read back only from
 * such an object. A string token is not parsed: it reaches JObject.Load, which throws, and the
 * catch returns null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.Converters
{
    public class ZenlavoTimeConverter : JsonConverter
    {
        #region Constructor

        public ZenlavoTimeConverter()
        {
        }

        #endregion

        #region Public Methods

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Time obj = value as Time;

            writer.WriteStartObject();

            if (obj != null)
            {
                writer.WritePropertyName("Hour");
                writer.WriteValue(obj.Hour);

                writer.WritePropertyName("Minute");
                writer.WriteValue(obj.Minute);

                writer.WritePropertyName("Second");
                writer.WriteValue(obj.Second);
            }
            else
            {
                // A null Time is written as all-zero fields, and those read back as a Time built
                // from 0, 0, 0 rather than as null.
                writer.WritePropertyName("Hour");
                writer.WriteValue(0);

                writer.WritePropertyName("Minute");
                writer.WriteValue(0);

                writer.WritePropertyName("Second");
                writer.WriteValue(0);
            }

            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Time time = null;

            try
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    time = null;
                }
                else
                {
                    JObject jsonObj = JObject.Load(reader);

                    // All three fields must be present. For example, {"Hour":9,"Minute":30} has no
                    // Second, so Value<int> throws and the result is null rather than 09:30:00.
                    time = new Time(jsonObj["Hour"].Value<int>(), jsonObj["Minute"].Value<int>(), jsonObj["Second"].Value<int>());
                }
            }
            catch (Exception ex)
            {
                time = null;
            }

            return time;
        }

        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(Time));
        }

        #endregion
    }
}
