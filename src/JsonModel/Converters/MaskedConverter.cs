using Newtonsoft.Json;
using System;

namespace Zenlavo.JsonModel.Converters
{
    /// <summary>
    /// Replaces a string value with a fixed mask on output, and turns the mask back into an empty
    /// string on input.
    /// </summary>
    public class MaskedConverter : JsonConverter
    {
        #region Constructor

        /// <summary>
        /// The mask comes from the JsonConverter attribute arguments; a null or non-string argument
        /// leaves the mask empty.
        /// </summary>
        public MaskedConverter(object maskValue)
        {
            if (maskValue != null && maskValue is string)
            {
                this.Mask = (string)maskValue;
            }
            else
            {
                this.Mask = "";
            }    
        }

        #endregion
      
        #region Private Properties

        private string Mask { get; set; }

        #endregion

        #region Public Methods

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            //When token is string we want to clear masked string as this will serve as a patch
            //untill the WCF client sends null instead of masked strings
            if (reader.TokenType == JsonToken.String)
            {
                string value = reader.Value.ToString();

                //Clear the value if masked
                if(value.Equals(Mask, System.StringComparison.OrdinalIgnoreCase))
                {
                    value = "";
                }

                return value;
            }
            else if(reader.TokenType == JsonToken.Null)
            {
                //Set to empty string to support current ZENLAVO code
                return "";
            }

            // Tokens that are neither string nor null, such as numbers, pass through with their
            // raw reader value.
            return reader.Value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The real value is never written; every serialized string becomes the mask.
            writer.WriteValue(Mask);
        }

        #endregion
    }


}
