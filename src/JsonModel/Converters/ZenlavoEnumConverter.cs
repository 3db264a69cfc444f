/*
 * Reads enums by name or number through StringEnumConverter, but falls back to a default value
 * that each property passes in through its JsonConverter attribute.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Zenlavo.JsonModel.Converters
{
    public class ZenlavoEnumConverter : StringEnumConverter
    {
        #region Private Fields

        private object _defaultValue;

        #endregion

        #region Constructor

        public ZenlavoEnumConverter(object defaultValue)
        {
            _defaultValue = defaultValue;
        }

        #endregion

        #region public Methods

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                // A JSON null yields the default only when one was given. Otherwise the base
                // converter handles the null.
                if (reader.TokenType == JsonToken.Null
                     && _defaultValue != null)
                {
                    return _defaultValue;
                }
                else
                {
                    return base.ReadJson(reader, objectType, existingValue, serializer);
                }
            }
            catch (Exception ex)
            {
                // Any value the base converter cannot read, such as an unknown name, gives the
                // default instead of an exception. That default may itself be null.
                return _defaultValue;
            }
        }

        #endregion
    }
}
