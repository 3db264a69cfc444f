/*
 * Pairs a value with a Use flag so a find criterion can be switched off without losing its value.
 * Also provides a JSON-serializable twin that converts to and from it.
 */
using Newtonsoft.Json;

namespace Zenlavo.Model.Find
{
    public class OptionalFindValue<T>
    {
        public OptionalFindValue()
        {
            Use = false;
            Value = default(T);
        }

        /// <summary>
        /// Supplying a value also turns Use on.
        /// </summary>
        public OptionalFindValue(T value) : this()
        {
            Use = true;
            Value = value;
        }

        public bool Use { get; set; }
        public T Value { get; set; }
    }

    [JsonObject]
    public class OptionalFindValueJsonModel<T>
    {
        [JsonConstructor]
        public OptionalFindValueJsonModel()
        {
            Use = false;
            Value = default(T);
        }

        /// <summary>
        /// A null source leaves Use false and Value at its default.
        /// </summary>
        public OptionalFindValueJsonModel(OptionalFindValue<T> findValue) : this()
        {
            if(findValue != null)
            {
                Use = findValue.Use;
                Value = findValue.Value;
            }
        }

        [JsonProperty]
        public bool Use { get; set; }
        [JsonProperty]
        public T Value { get; set; }

        /// <summary>
        /// Builds a new OptionalFindValue with Use and Value as stored, even when Use is false.
        /// </summary>
        public OptionalFindValue<T> GetModel()
        {
            return new OptionalFindValue<T>()
            {
                Use = Use,
                Value = Value
            };
        }
    }
}
