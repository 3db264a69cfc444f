/*
 * Carries one product preview row to JSON. It copies each field of a ProductPreviewDataRow as is,
 * without the length, cost or price display conversions applied to product search rows. The public
 * parameterless constructor supplies defaults for Newtonsoft.Json, and the converting constructor
 * sets every property straight from the source row.
 */
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Find;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.GridDataSources
{
    /// <summary>
    /// Has no JsonObject attribute. Under Newtonsoft.Json's default opt-out member serialization,
    /// all public properties are written anyway, and the JsonProperty marks name them explicitly.
    /// </summary>
    public class ProductPreviewDataRowJsonModel
    {
        /// <summary>
        /// Defaults used for deserialization. Dates start at the minimum Zenlavo date instead of
        /// null, and the entry type starts as Imported, not Manual as in the search row.
        /// </summary>
        [JsonConstructor]
        public ProductPreviewDataRowJsonModel()
        {
            this.Store = 0;
            this.ProductCode = "";
            this.PrivateStyle = "";
            this.SupplierStyle = "";
            this.ItemNum = "";
            this.Supplier = "";
            this.Manufacturer = "";
            this.RollCost = 0;
            this.CutCost = 0;
            this.TransDate = Date.MinZenlavoDate;
            this.Units = "";
            this.SerialNumber = "";
            this.ToxicityNumber = "";
            this.FreeText = "";
            this.Weight = 0;
            this.RollLength = 0;
            this.RollWidth = 0;
            this.FreightOnBoardPoint = "";
            this.SenderId = "";
            this.AccountNumber = "";
            this.SeqNum = 0;
            this.Status = StatusFlag.Active;
            this.EntryType = EntryTypeFlag.Imported;
            this.InputDate = Date.MinZenlavoDate;
            this.CancelDate = Date.MinZenlavoDate;
            this.Collection = "";
            this.StoreCaptionLong = "";
            this.StoreCaptionShort = "";
        }

        /// <summary>
        /// Does not chain to the parameterless constructor and has no null check, so dr must not be
        /// null. Every property is read from dr, and any null string or date on it is kept as null
        /// rather than replaced with a default.
        /// </summary>
        public ProductPreviewDataRowJsonModel(ProductPreviewDataRow dr)
        {
            this.Store = dr.Store;
            this.ProductCode = dr.ProductCode;
            this.PrivateStyle = dr.PrivateStyle;
            this.SupplierStyle = dr.SupplierStyle;
            this.ItemNum = dr.ItemNum;
            this.Supplier = dr.Supplier;
            this.Manufacturer = dr.Manufacturer;
            // RollCost and CutCost are copied without display adjustment, and RollLength and
            // RollWidth stay numbers rather than becoming grid-formatted strings.
            this.RollCost = dr.RollCost;
            this.CutCost = dr.CutCost;
            this.TransDate = dr.TransDate;
            this.Units = dr.Units;
            this.SerialNumber = dr.SerialNumber;
            this.ToxicityNumber = dr.ToxicityNumber;
            this.FreeText = dr.FreeText;
            this.Weight = dr.Weight;
            this.RollLength = dr.RollLength;
            this.RollWidth = dr.RollWidth;
            this.FreightOnBoardPoint = dr.FreightOnBoardPoint;
            this.SenderId = dr.SenderId;
            this.AccountNumber = dr.AccountNumber;
            this.SeqNum = dr.SeqNum;
            // Status and EntryType keep whatever flag dr holds; the Active and Imported defaults
            // apply only to deserialization.
            this.Status = dr.Status;
            this.EntryType = dr.EntryType;
            this.InputDate = dr.InputDate;
            this.CancelDate = dr.CancelDate;
            this.Collection = dr.Collection;
            this.StoreCaptionLong = dr.StoreCaptionLong;
            this.StoreCaptionShort = dr.StoreCaptionShort;
        }

        #region public members
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public string ProductCode { get; set; }
        [JsonProperty]
        public string PrivateStyle { get; set; }
        [JsonProperty]
        public string SupplierStyle { get; set; }
        [JsonProperty]
        public string ItemNum { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string Manufacturer { get; set; }
        [JsonProperty]
        public double RollCost { get; set; }
        [JsonProperty]
        public double CutCost { get; set; }
        [JsonProperty]
        public Date TransDate { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public string SerialNumber { get; set; }
        [JsonProperty]
        public string ToxicityNumber { get; set; }
        [JsonProperty]
        public string FreeText { get; set; }
        [JsonProperty]
        public double Weight { get; set; }
        [JsonProperty]
        public double RollLength { get; set; }
        [JsonProperty]
        public double RollWidth { get; set; }
        [JsonProperty]
        public string FreightOnBoardPoint { get; set; }
        [JsonProperty]
        public string SenderId { get; set; }
        [JsonProperty]
        public string AccountNumber { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// The converter is handed StatusFlag.Active, the same value the parameterless constructor
        /// assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), StatusFlag.Active)]
        public StatusFlag Status { get; set; }
        /// <summary>
        /// The converter is handed EntryTypeFlag.Imported, matching the parameterless constructor's
        /// default rather than the Manual default of the search row.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EntryTypeFlag.Imported)]
        public EntryTypeFlag EntryType { get; set; }
        [JsonProperty]
        public Date InputDate { get; set; }
        [JsonProperty]
        public Date CancelDate { get; set; }
        [JsonProperty]
        public string Collection { get; set; }
        [JsonProperty]
        public string StoreCaptionLong { get; set; }
        [JsonProperty]
        public string StoreCaptionShort { get; set; }
        #endregion
    }
}
