/*
 * Lets a List<T> property accept either a JSON array or a single bare value, and writes a one-item
 * list back as that bare value. Reading loads the whole token first, so its type can be checked
 * before it is converted.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Converters
{
    public class SingleArrayConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(List<T>));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);

            if (token.Type == JTokenType.Array)
            {
                return token.ToObject<List<T>>();
            }
            else
            {
                // A lone value is wrapped in a new list, so 5 reads as a list holding 5.
                return new List<T> { token.ToObject<T>() };
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            //If only 1 item is specified, save single value
            List<T> list = (List<T>)value;

            // For example, [5] is written as 5, while [5, 6] and an empty list are written as
            // arrays.
            if (list.Count == 1)
                value = list[0];

            serializer.Serialize(writer, value);
        }

        public override bool CanWrite
        {
            get { return true; }
        }
    }
}
