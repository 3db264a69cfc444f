/*
 * Carries a range-edit request for estimate lines between JSON and BidProRangeEditLines.
 * FieldToChange picks a BidProRangeEditLine value and FindFilter holds the selection criteria.
 * Each Original/New pair holds an original value and a new value for one kind of field: numeric,
 * string, product code, style, item number, color, supplier, serial number or units. OnlyFor,
 * ShouldRetotal and IsPreview are plain switches. An instance comes from deserialization or from
 * setting its properties, and GetModel turns it into the model.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.BidPro;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class BidProRangeEditLinesJsonModel
    {
        /// <summary>
        /// Every Original/New string starts empty rather than null, so a pair the JSON omits
        /// reaches the model as two empty strings.
        /// </summary>
        [JsonConstructor]
        public BidProRangeEditLinesJsonModel()
        {
            FindFilter = null;
            FieldToChange = BidProRangeEditLine.Unknown;
            // Both numbers start at 0.0. Because a double has no null, an omitted value and an
            // explicit 0 look the same to the model.
            OriginalNumeric = 0.00;
            NewNumeric = 0.00;
            OriginalString = "";
            NewString = "";
            OriginalProductCode = "";
            NewProductCode = "";
            OriginalStyle = "";
            NewStyle = "";
            OriginalItemNumber = "";
            NewItemNumber = "";
            OriginalColor = "";
            NewColor = "";
            OriginalSupplier = "";
            NewSupplier = "";
            OriginalSerialNumber = "";
            NewSerialNumber = "";
            OriginalUnits = "";
            NewUnits = "";
            OnlyFor = false;
            ShouldRetotal = false;
        }

        [JsonProperty]
        public BidProRangeEditLine FieldToChange { get; set; }

        /// <summary>
        /// This is typed as the model BidProRangeEditFind, so Newtonsoft.Json binds the nested
        /// object to that type directly. GetModel passes it on as is.
        /// </summary>
        [JsonProperty]
        public BidProRangeEditFind FindFilter { get; set; }

        [JsonProperty]
        public double OriginalNumeric { get; set; }

        [JsonProperty]
        public double NewNumeric { get; set; }

        [JsonProperty]
        public string OriginalString { get; set; }

        [JsonProperty]
        public string NewString { get; set; }

        [JsonProperty]
        public string OriginalProductCode { get; set; }

        [JsonProperty]
        public string NewProductCode { get; set; }

        [JsonProperty]
        public string OriginalStyle { get; set; }

        [JsonProperty]
        public string NewStyle { get; set; }

        [JsonProperty]
        public string OriginalItemNumber { get; set; }

        [JsonProperty]
        public string NewItemNumber { get; set; }

        [JsonProperty]
        public string OriginalColor { get; set; }

        [JsonProperty]
        public string NewColor { get; set; }

        [JsonProperty]
        public string OriginalSupplier { get; set; }

        [JsonProperty]
        public string NewSupplier { get; set; }

        [JsonProperty]
        public string OriginalSerialNumber { get; set; }

        [JsonProperty]
        public string NewSerialNumber { get; set; }

        [JsonProperty]
        public string OriginalUnits { get; set; }

        [JsonProperty]
        public string NewUnits { get; set; }

        [JsonProperty]
        public bool OnlyFor { get; set; }

        [JsonProperty]
        public bool ShouldRetotal { get; set; }

        /// <summary>
        /// The constructor does not assign IsPreview, so it starts false from the language default,
        /// the same value the constructor gives OnlyFor and ShouldRetotal explicitly.
        /// </summary>
        [JsonProperty]
        public bool IsPreview { get; set; }

        /// <summary>
        /// Copies all 23 properties into a new BidProRangeEditLines, carrying each Original/New
        /// pair across unchanged.
        /// </summary>
        public BidProRangeEditLines GetModel()
        {
            return new BidProRangeEditLines()
            {
                FindFilter = FindFilter,
                FieldToChange = FieldToChange,
                OriginalNumeric = OriginalNumeric,
                NewNumeric = NewNumeric,
                OriginalString = OriginalString,
                NewString = NewString,
                OriginalProductCode = OriginalProductCode,
                NewProductCode = NewProductCode,
                OriginalStyle = OriginalStyle,
                NewStyle = NewStyle,
                OriginalItemNumber = OriginalItemNumber,
                NewItemNumber = NewItemNumber,
                OriginalColor = OriginalColor,
                NewColor = NewColor,
                OriginalSupplier = OriginalSupplier,
                NewSupplier = NewSupplier,
                OriginalSerialNumber = OriginalSerialNumber,
                NewSerialNumber = NewSerialNumber,
                OriginalUnits = OriginalUnits,
                NewUnits = NewUnits,
                OnlyFor = OnlyFor,
                ShouldRetotal = ShouldRetotal,
                IsPreview = IsPreview
            };
        }
    }
}
