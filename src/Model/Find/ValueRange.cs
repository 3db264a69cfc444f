/*
 * A generic From/To pair that the find classes use as range criteria and that goes through
 * Json.NET. Static checks collect messages about a date range or an integer range into a
 * ValidationResultList. Both constructors leave From and To at default(T) unless given values, so
 * an unset int range holds 0 and 0 while a nullable or reference range holds null. The checks do
 * not stop at the first problem: one range can produce several messages, and a list with no
 * messages added means no test failed.
 */
using Zenlavo.Model.Validation;
using Newtonsoft.Json;

namespace Zenlavo.Model.Find
{
    [JsonObject] //tell JSON.NET explicitly to serialize public Properties with getters and setters
    public class ValueRange<T>
    {
        /// <summary>
        /// Json.NET creates instances through this parameterless constructor and then sets From and
        /// To from the JSON.
        /// </summary>
        [JsonConstructor]
        public ValueRange()
        {
            From = default(T);
            To = default(T);
        }
        public ValueRange(T from, T to) : this ()
        {
            From = from;
            To = to;
        }

        /// <summary>
        /// Null ends are left out when serializing, so a range with only From set is written with
        /// just From.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public T From { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public T To { get; set; }

        /// <summary>
        /// A null range gets one message and nothing else. Otherwise each missing end adds a
        /// message, and From later than To adds one more through the Date type's &gt; operator.
        /// </summary>
        public static ValidationResultList ValidateDateRange(ValueRange<Zenlavo.Model.Types.Date> valueRange)
        {
            ValidationResultList rv = new ValidationResultList(ModelOperation.Unknown, "Date");
            if (valueRange == null)
            {
                rv.AddResult("Date", "invalid transaction date range");
            }
            else
            {
                if (valueRange.From == null)
                {
                    rv.AddResult("Date", "invalid 'FROM' date ");
                }
                if (valueRange.To == null)
                {
                    rv.AddResult("Date", "invalid 'TO' date");
                }
                if (valueRange.From > valueRange.To)
                {
                    rv.AddResult("Date", "invalid range (FROM) date must be older than (TO) date");
                }
            }
            return rv;
        }

        public static ValidationResultList ValidateIntegerRange(ValueRange<int?> valueRange
                                                            , bool fromzeroIsValid
                                                            , bool tozeroIsValid)
        {
            ValidationResultList rv = new ValidationResultList(ModelOperation.Unknown, "Integer");

            if (valueRange == null)
            {
                rv.AddResult("Number", "invalid transaction number range");
            }
            else
            {
                // A missing end is always an error; zero is an error only when its flag says zero
                // is not valid. The order test uses lifted comparison, which is false when either
                // end is null, so a missing end gives only its own message. Example: From 5, To 3
                // adds the order message; From 0 with fromzeroIsValid false adds the FROM message.
                if (!valueRange.From.HasValue || (valueRange.From == 0 && !fromzeroIsValid))
                {
                    rv.AddResult("Number", "invalid 'FROM' number ");
                }
                if (!valueRange.To.HasValue || (valueRange.To == 0 && !tozeroIsValid))
                {
                    rv.AddResult("Number", "invalid 'TO' number");
                }
                if (valueRange.From > valueRange.To)
                {
                    rv.AddResult("Date", "invalid range (FROM) number must be less than (TO) number");
                }
            }
            return rv;
        }
        /// <summary>
        /// The non-nullable version cannot have missing ends, so only the zero flags and the order
        /// are checked. A new ValueRange&lt;int&gt;() holds 0 and 0, which with both flags false
        /// gives the FROM and TO messages but no order message.
        /// </summary>
        public static ValidationResultList ValidateIntegerRange(ValueRange<int> valueRange
                                                            , bool fromzeroIsValid 
                                                            , bool tozeroIsValid)
        {
            ValidationResultList rv = new ValidationResultList(ModelOperation.Unknown, "Integer");

            if (valueRange == null)
            {
                rv.AddResult("Number", "invalid transaction number range");
            }
            else
            {
                if (valueRange.From == 0 && !fromzeroIsValid)
                {
                    rv.AddResult("Number", "invalid 'FROM' number ");
                }
                if (valueRange.To == 0 && !tozeroIsValid)
                {
                    rv.AddResult("Number", "invalid 'TO' number");
                }
                if (valueRange.From > valueRange.To)
                {
                    rv.AddResult("Date", "invalid range (FROM) number must be less than (TO) number");
                }
            }
            return rv;
        }
       
    }
    

}
