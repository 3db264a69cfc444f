/*
 * Checks the JSON converters on the payable model's properties by reading literal JSON with
 * Json.NET and, for dates, writing it back. It covers an enum name the model does not know, dates
 * given as parts, as eight digits or as other text, and a comma-separated string read into a list.
 * No test uses the database or shares state.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.JsonModel
{
    /// <summary>The converters as the payable JSON model carries them on its properties.</summary>
    public class ConverterTests
    {
        [Fact]
        public void AnEnumNameTheModelDoesNotKnowBecomesTheDefaultTheModelGives()
        {
            // Origin names no known member, so it reads as PayableOrigin.Unknown, while the known
            // Status name reads as usual.
            PayableJsonModel model = JsonConvert.DeserializeObject<PayableJsonModel>("{\"Origin\":\"NoSuchOrigin\",\"Status\":\"Paid\"}");
            Assert.Equal(PayableOrigin.Unknown, model.Origin);
            Assert.Equal(PayableStatus.Paid, model.Status);
        }

        [Fact]
        public void ADateIsWrittenAsItsPartsAndReadFromPartsOrDigitsButNotFromOtherText()
        {
            PayableJsonModel model = JsonConvert.DeserializeObject<PayableJsonModel>(
                "{\"InvoiceDate\":{\"Year\":2024,\"Month\":5,\"Day\":3},\"DueDate\":\"20240602\",\"TransactionDate\":\"2024-06-02\"}");
            Assert.Equal(new Date(2024, 5, 3), model.InvoiceDate);
            Assert.Equal(new Date(2024, 6, 2), model.DueDate);
            // The dashed text is neither parts nor eight digits, so the property is null and the
            // object is still read.
            Assert.Null(model.TransactionDate);

            // A date read from digits is written back as an object with its parts, so 20240602
            // comes out as 2024, 6, 2.
            JToken written = JObject.Parse(JsonConvert.SerializeObject(model))["DueDate"];
            Assert.Equal(new[] { 2024, 6, 2 }, new[] { written["Year"].Value<int>(), written["Month"].Value<int>(), written["Day"].Value<int>() });
        }

        private class Tagged
        {
            /// <summary>
            /// The converter sits on a plain List&lt;string&gt; property, apart from the payable
            /// model's own types.
            /// </summary>
            [JsonConverter(typeof(CommaListConverter))]
            public List<string> Tags { get; set; }
        }

        [Fact]
        public void ACommaListIsReadIntoAListOfStringsProperty()
        {
            // The string is split at the comma into RED, then BLUE.
            Assert.Equal(new[] { "RED", "BLUE" }, JsonConvert.DeserializeObject<Tagged>("{\"Tags\":\"RED,BLUE\"}").Tags);
        }
    }
}
