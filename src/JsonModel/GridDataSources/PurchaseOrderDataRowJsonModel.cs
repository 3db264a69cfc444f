/*
 * Turns purchase-order grid rows into flat, JSON-serializable models and lets Json.NET rebuild
 * them. The public constructor copies a PurchaseOrderDataRow field by field, converts quantities
 * and the quoted price to display units through UnitQuantityConversionHelper, and then derives a
 * rounded total cost and two formatted PO number strings. The private constructor gives every
 * property a starting value; Json.NET uses it on deserialization and then fills the JSON-marked
 * properties through their private setters. FromList maps a whole list of rows this way. Equality
 * and hashing rest only on SeqNum.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class PurchaseOrderDataRowJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor and then overwrites only the properties present in the
        /// JSON. Any string missing from the input stays "" rather than null, and any date missing
        /// stays null. PoNumberDisplay and FullPoNumber are not set here, so they stay null unless
        /// the JSON or the row constructor supplies them.
        /// </summary>
        [JsonConstructor]
        private PurchaseOrderDataRowJsonModel()
        {
            this.SeqNum = 0;
            this.PoNumber = "";
            this.PoLine = 0;
            this.OrderDate = null;
            this.Store = 0;
            this.ProductCode = "";
            this.Supplier = "";
            this.Manufacturer = "";
            // The default status is the same value that the Status converter attribute receives,
            // so rows built from a null row and rows deserialized without a status agree.
            this.Status = PurchaseOrderStatus.Unkown;
            this.PrivateSupplier = "";
            this.PrivateStyle = "";
            this.PrivateColor = "";
            this.StyleItem = "";
            this.ColorDescription = "";
            this.Units = "";
            this.PoLength = 0;
            this.AmountOrdered = 0;
            this.AmountReceived = 0;
            this.OrderedBy = "";
            this.TakenBy = "";
            this.ReferenceNumber = "";
            this.QuotedPrice = 0;
            this.TotalCost = 0;
            this.MeasureDate = null;
            this.PromiseDate = null;
            this.RollItemNumber = "";
            this.ItemSeqNum = 0;
            this.SideMark = "";
            this.Comments = "";
            this.SerialNumber = "";
            this.Collection = "";
            this.PrivateCollection = "";
            this.SKU = "";
            this.ManfacturerSKU = "";
            this.OrderPromiseDate = null;
            this.FOBPoint = "";
            this.Builder = "";
            this.SubDivision = "";
            this.Block = "";
            this.Lot = "";
            this.HasNotes = 0;
            this.HasRemarks = 0;
            this.HasAttachments = 0;
            this.HasContacts = 0;
            this.HasPDFHistory = 0;
            // These two flags start at -1, while the other Has* flags start at 0. A row built from
            // null or deserialized without these keys keeps -1.
            this.HasOrderTracking = -1;
            this.HasInterofficeMail = -1;
            this.StoreCaptionLong = "";
            this.StoreCaptionShort = "";
            this.PrivateInventoryNumber = "";
            this.SupplierColorNumber = "";
            this.SupplierInfoPhone = "";
            this.SupplierInfoAccountNumber = "";
            this.SupplierInfoEmail = "";
            this.Salesperson1 = "";
            this.Salesperson2 = "";
            this.ReserveContractNumber = "";
            this.RequestedShipDate = null;
            this.InventoryType = InventoryType.Unknown;
        }

        /// <summary>
        /// Chains to the private constructor first, so a null row yields a model that holds only
        /// the defaults (with the two PO number strings left null) instead of throwing.
        /// </summary>
        public PurchaseOrderDataRowJsonModel(PurchaseOrderDataRow row)
            : this()
        {
            if (row != null)
            {
                this.SeqNum = row.SeqNum;
                // The line number is zero-padded to four digits by "D4". For example, PoNumber
                // "A123" with PoLine 7 gives "A123-0007".
                this.PoNumberDisplay = row.PoNumber + "-" + row.PoLine.ToString("D4");
                // The formatting is delegated to PurOrder.FormatPurchaseOrderNumber, which
                // ToString also uses, so FullPoNumber and ToString give the same text for the same
                // number and line.
                this.FullPoNumber = PurOrder.FormatPurchaseOrderNumber(row.PoNumber, row.PoLine);
                this.PoNumber = row.PoNumber;
                this.PoLine = row.PoLine;
                this.OrderDate = row.OrderDate;
                this.Store = row.Store;
                this.ProductCode = row.ProductCode;
                this.Supplier = row.Supplier;
                this.Manufacturer = row.Manufacturer;
                this.Status = row.Status;
                this.PrivateSupplier = row.PrivateSupplier;
                this.PrivateStyle = row.PrivateStyle;
                this.PrivateColor = row.PrivateColor;
                this.StyleItem = row.StyleItem;
                this.ColorDescription = row.ColorDescription;
                this.Units = row.Units;
                this.PoLength = row.PoLength;
                this.AmountOrdered = UnitQuantityConversionHelper.AdjustQuantityToDisplay(this.ProductCode, row.AmountOrdered);
                this.AmountReceived = UnitQuantityConversionHelper.AdjustQuantityToDisplay(this.ProductCode, row.AmountReceived);
                this.OrderedBy = row.OrderedBy;
                this.TakenBy = row.TakenBy;
                this.ReferenceNumber = row.ReferenceNumber;
                // The quoted price goes through the same product-code-based conversion as the
                // quantities, so that price and amount are in matching units before they are
                // multiplied below.
                this.QuotedPrice = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, row.QuotedPrice);
                // The total is derived from the already converted AmountOrdered and QuotedPrice,
                // not copied from the row, so both must be set before this line. For example, 12.5
                // × 3.333 = 41.6625, which MathHelper.Round is asked to round to 2 digits.
                // AmountReceived plays no part in the total.
                this.TotalCost = MathHelper.Round(this.AmountOrdered * this.QuotedPrice, 2);
                this.MeasureDate = row.MeasureDate;
                this.PromiseDate = row.PromiseDate;
                this.RollItemNumber = row.RollItemNumber;
                this.ItemSeqNum = row.ItemSeqNum;
                this.SideMark = row.SideMark;
                this.Comments = row.Comments;
                this.SerialNumber = row.SerialNumber;
                this.Collection = row.Collection;
                this.PrivateCollection = row.PrivateCollection;
                this.SKU = row.SKU;
                this.ManfacturerSKU = row.ManfacturerSKU;
                this.OrderPromiseDate = row.OrderPromiseDate;
                this.FOBPoint = row.FOBPoint;
                this.Builder = row.Builder;
                this.SubDivision = row.SubDivision;
                this.Block = row.Block;
                this.Lot = row.Lot;
                this.HasNotes = row.HasNotes;
                this.HasRemarks = row.HasRemarks;
                this.HasAttachments = row.HasAttachments;
                this.HasContacts = row.HasContacts;
                this.HasPDFHistory = row.HasPDFHistory;
                this.HasOrderTracking = row.HasOrderTracking;
                this.HasInterofficeMail = row.HasInterofficeMail;
                this.StoreCaptionLong = row.StoreCaptionLong;
                this.StoreCaptionShort = row.StoreCaptionShort;
                this.PrivateInventoryNumber = row.PrivateInventoryNumber;
                this.SupplierColorNumber = row.SupplierColorNumber;
                this.SupplierInfoPhone = row.SupplierInfoPhone;
                this.SupplierInfoAccountNumber = row.SupplierInfoAccountNumber;
                this.SupplierInfoEmail = row.SupplierInfoEmail;
                this.Salesperson1 = row.Salesperson1;
                this.Salesperson2 = row.Salesperson2;
                this.ReserveContractNumber = row.ReserveContractNumber;
                this.RequestedShipDate = row.RequestedShipDate;
                this.InventoryType = row.InventoryType;
            }
        }

        /// <summary>
        /// This is the only value that Equals and GetHashCode compare, so two models with the same
        /// SeqNum count as the same row whatever their other fields hold.
        /// </summary>
        [JsonProperty]
        public int SeqNum
        {
            get;
            private set;
        }

        /// <summary>
        /// This is set only by the row constructor, in the form "PoNumber-NNNN", and is independent
        /// of FullPoNumber's formatting.
        /// </summary>
        [JsonProperty]
        public string PoNumberDisplay
        {
            get;
            private set;
        }

        [JsonProperty]
        public string FullPoNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public string PoNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public int PoLine
        {
            get;
            private set;
        }

        /// <summary>
        /// Dates are read and written through ZenlavoDateConverter rather than Json.NET's default
        /// handling. The same converter is applied to every Date property here.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate
        {
            get;
            private set;
        }

        [JsonProperty]
        public int Store
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ProductCode
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Supplier
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Manufacturer
        {
            get;
            private set;
        }

        /// <summary>
        /// Json.NET passes PurchaseOrderStatus.Unkown to the ZenlavoEnumConverter constructor as
        /// its argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PurchaseOrderStatus.Unkown)]
        public PurchaseOrderStatus Status
        {
            get;
            private set;
        }

        [JsonProperty]
        public string PrivateSupplier
        {
            get;
            private set;
        }

        [JsonProperty]
        public string PrivateStyle
        {
            get;
            private set;
        }

        [JsonProperty]
        public string PrivateColor
        {
            get;
            private set;
        }

        [JsonProperty]
        public string StyleItem
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ColorDescription
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Units
        {
            get;
            private set;
        }

        [JsonProperty]
        public double PoLength
        {
            get;
            private set;
        }

        /// <summary>
        /// The value is held in display units after conversion, not in the row's stored units.
        /// </summary>
        [JsonProperty]
        public double AmountOrdered
        {
            get;
            private set;
        }

        [JsonProperty]
        public double AmountReceived
        {
            get;
            private set;
        }

        [JsonProperty]
        public string OrderedBy
        {
            get;
            private set;
        }

        [JsonProperty]
        public string TakenBy
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ReferenceNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// This is the display-unit price and is one of the two factors behind TotalCost.
        /// </summary>
        [JsonProperty]
        public double QuotedPrice
        {
            get;
            private set;
        }

        /// <summary>
        /// This is computed once in the row constructor and not recalculated. A deserialized model
        /// keeps whatever value the JSON carried.
        /// </summary>
        [JsonProperty]
        public double TotalCost
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date MeasureDate
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromiseDate
        {
            get;
            private set;
        }

        [JsonProperty]
        public string RollItemNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public int ItemSeqNum
        {
            get;
            private set;
        }

        [JsonProperty]
        public string SideMark
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Comments
        {
            get;
            private set;
        }

        [JsonProperty]
        public string SerialNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Collection
        {
            get;
            private set;
        }

        [JsonProperty]
        public string PrivateCollection
        {
            get;
            private set;
        }

        [JsonProperty]
        public string SKU
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ManfacturerSKU
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderPromiseDate
        {
            get;
            private set;
        }

        [JsonProperty]
        public string FOBPoint
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Builder
        {
            get;
            private set;
        }

        [JsonProperty]
        public string SubDivision
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Block
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Lot
        {
            get;
            private set;
        }

        [JsonProperty]
        public int HasNotes
        {
            get;
            private set;
        }

        [JsonProperty]
        public int HasRemarks
        {
            get;
            private set;
        }

        [JsonProperty]
        public int HasAttachments
        {
            get;
            private set;
        }

        [JsonProperty]
        public int HasContacts
        {
            get;
            private set;
        }

        [JsonProperty]
        public int HasPDFHistory
        {
            get;
            private set;
        }

        /// <summary>
        /// Unlike the other Has* ints, this one defaults to -1 in the private constructor.
        /// </summary>
        [JsonProperty]
        public int HasOrderTracking
        {
            get;
            private set;
        }

        [JsonProperty]
        public int HasInterofficeMail
        {
            get;
            private set;
        }

        /// <summary>
        /// StoreCaptionLong, StoreCaptionShort and InventoryType have public setters, so code
        /// outside this class can change them after construction. The other properties can only be
        /// set here or by Json.NET.
        /// </summary>
        [JsonProperty]
        public string StoreCaptionLong
        {
            get;
            set;
        }

        [JsonProperty]
        public string StoreCaptionShort
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrivateInventoryNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public string SupplierColorNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public string SupplierInfoPhone
        {
            get;
            private set;
        }

        [JsonProperty]
        public string SupplierInfoAccountNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public string SupplierInfoEmail
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Salesperson1
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Salesperson2
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ReserveContractNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date RequestedShipDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Json.NET passes InventoryType.Unknown to the converter, which matches the private
        /// constructor's default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InventoryType.Unknown)]
        public InventoryType InventoryType
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the same text as FullPoNumber, but builds it from the current PoNumber and
        /// PoLine rather than reading the stored string.
        /// </summary>
        public override string ToString()
        {
            return PurOrder.FormatPurchaseOrderNumber(PoNumber, PoLine);
        }

        /// <summary>
        /// Any non-null PurchaseOrderDataRowJsonModel, including a subclass instance, with an equal
        /// SeqNum is treated as equal. All other fields are ignored, so duplicates by SeqNum
        /// collapse in sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null)
                    && (obj is PurchaseOrderDataRowJsonModel)
                    && ((PurchaseOrderDataRowJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// The hash is taken from SeqNum alone to stay consistent with Equals, since objects that
        /// are equal must hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a collection of PurchaseOrderDataRow's to a list of PurchaseOrderDataRowJsonModel's.
        /// </summary>
        /// <param name="rows">A collection of PurchaseOrderDataRow's.</param>
        /// <returns>A list of PurchaseOrderDataRowJsonModel's.</returns>
        public static List<PurchaseOrderDataRowJsonModel> FromList(List<PurchaseOrderDataRow> rows)
        {
            // The result list is created up front, so callers always get a list and never null,
            // even for null or empty input.
            List<PurchaseOrderDataRowJsonModel> jsonEquivalentsBuilder = new List<PurchaseOrderDataRowJsonModel>();
            // A null or empty input skips the loop and returns the empty list. The Count check
            // adds no behaviour beyond what the foreach would already do on an empty list.
            if (rows != null
                && rows.Count > 0)
            {
                foreach (PurchaseOrderDataRow row in rows)
                {
                    // Input order and duplicates are kept one for one. A null entry in the list
                    // still produces a default-valued model, because the constructor tolerates a
                    // null row.
                    jsonEquivalentsBuilder.Add(new PurchaseOrderDataRowJsonModel(row));
                }
            }
            return jsonEquivalentsBuilder;
        }
    }
}
