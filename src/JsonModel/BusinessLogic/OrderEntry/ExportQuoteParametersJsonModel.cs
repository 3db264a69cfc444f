/*
 * Carries quote export options between JSON and ExportQuoteParameters: a web-order flag, an
 * invoice number, two salesperson names and a list of line numbers. Both constructors are private,
 * so Json.NET reaches the parameterless one through [JsonConstructor]. GetModel copies every value
 * back into a new ExportQuoteParameters.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.OrderEntry;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.BusinessLogic.OrderEntry
{
    [JsonObject]
    public class ExportQuoteParametersJsonModel
    {
        /// <summary>
        /// The minimum initialization required for the ExportQuoteParameters instance to ensure serialize/deserialize JSON has required properties.
        /// </summary>
        [JsonConstructor]
        private ExportQuoteParametersJsonModel()
        {
            AsWebOrder = false;
            InvoiceNumber = "";
            SalesPerson1 = "";
            SalesPerson2 = "";
            // An empty list so serialization writes an array rather than null when no lines are
            // given.
            Lines = new List<int>();
        }

        private ExportQuoteParametersJsonModel(ExportQuoteParameters exportParameters) : this()
        {
            // A null source keeps the defaults: false, empty strings and an empty line list.
            if (exportParameters != null)
            {
                AsWebOrder = exportParameters.AsWebOrder;
                InvoiceNumber = exportParameters.InvoiceNumber;
                SalesPerson1 = exportParameters.SalesPerson1;
                SalesPerson2 = exportParameters.SalesPerson2;
                // Assigns the source's list reference, so both objects share one Lines list.
                Lines = exportParameters.Lines;
            }
        }

        [JsonProperty]
        public bool AsWebOrder { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public string SalesPerson1 { get; set; }

        [JsonProperty]
        public string SalesPerson2 { get; set; }

        [JsonProperty]
        public List<int> Lines { get; set; }

        /// <summary>
        /// Convert from ExportQuoteParametersJsonModel instance to ExportQuoteParameters instance.
        /// </summary>
        /// <returns></returns>
        public ExportQuoteParameters GetModel()
        {
            // Lines is passed by reference, so the returned model and this JSON model share the
            // same list, and changes through either are seen by both.
            return new ExportQuoteParameters()
            {
                AsWebOrder = AsWebOrder,
                InvoiceNumber = InvoiceNumber,
                SalesPerson1 = SalesPerson1,
                SalesPerson2 = SalesPerson2,
                Lines = Lines,
            };
        }
    }
}
