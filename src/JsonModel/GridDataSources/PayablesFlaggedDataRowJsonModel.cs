/*
 * Carries one flagged-payables grid row to and from JSON: the row constructor copies a
 * PayablesFlaggedDataRow in, Json.NET reads or writes the properties, and GetModel builds a fresh
 * row from them, with both dates handled by ZenlavoDateConverter.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
    public class PayablesFlaggedDataRowJsonModel
    {
        /// <summary>
        /// Json.NET uses this when deserializing, so properties missing from the JSON keep an empty
        /// invoice number, null dates and zero amounts.
        /// </summary>
        [JsonConstructor]
        public PayablesFlaggedDataRowJsonModel()
        {
            InvoiceNumber = "";
            InvoiceDate = null;
            DueDate = null;
            InvoiceAmount = 0;
            DiscountAmount = 0;
            CheckAmount = 0;
        }
        public PayablesFlaggedDataRowJsonModel(PayablesFlaggedDataRow f)
        {
            // A null row returns before copying, and this constructor does not chain to the
            // parameterless one, so InvoiceNumber stays null rather than empty.
            if (f == null) return;
            InvoiceNumber = f.InvoiceNumber;
            InvoiceDate = f.InvoiceDate;
            DueDate = f.DueDate;
            InvoiceAmount = f.InvoiceAmount;
            DiscountAmount = f.DiscountAmount;
            CheckAmount = f.CheckAmount;
        }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueDate { get; set; }
        [JsonProperty]
        public double InvoiceAmount { get; set; }
        [JsonProperty]
        public double DiscountAmount { get; set; }
        [JsonProperty]
        public double CheckAmount { get; set; }
        public PayablesFlaggedDataRow GetModel()
        {
            return new PayablesFlaggedDataRow
            {
                InvoiceNumber = InvoiceNumber,
                InvoiceDate = InvoiceDate,
                DueDate = DueDate,
                InvoiceAmount = InvoiceAmount,
                DiscountAmount = DiscountAmount,
                CheckAmount = CheckAmount,
            };
        }
    }
}
