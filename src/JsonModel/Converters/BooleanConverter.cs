/*
 * Reads boolean JSON values through Utilities.ConvertType with false as its fallback argument, and
 * never writes them. Because CanWrite returns false, Json.NET serializes Boolean values itself and
 * does not call the empty WriteJson.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.JsonModel.Converters
{
    public class BooleanConverter : JsonConverter
    {
        #region Constructor

        #endregion

        #region Public Methods

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Boolean);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The token value is turned into text first, so a quoted string and a raw boolean
            // token go through the same conversion.
            return Zenlavo.Utility.Utilities.ConvertType<Boolean>(reader.Value.ToString(), false);
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }

        #endregion
    }
}
