/*
 * Carries line items between the domain ZLineItem and JSON handled by Json.NET, keyed by
 * LineItemID. On input, Json.NET builds the object through the private constructor, whose defaults
 * cover any missing key. GenerateModel then loads the stored item by LineItemID, or creates a new
 * one, and overwrites every property. On output, the public constructor converts a single domain
 * object and ToJsonModel converts lists. InstallDate is the only property with a custom converter,
 * and equality and hashing use LineItemID only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    // ZLineItem DTO
    [JsonObject]
    public class ZLineItemJsonModel
    {
        // ***** Constructors *****
        // [JsonConstructor] the jsonconstructor default values and nullable types allow defaults to be set for propertyy .( ex. ProductType) not defined in JSON Object 

        [JsonConstructor]
        private ZLineItemJsonModel()
        {
            // Json.NET calls this before reading the payload, so each value here survives only
            // when its key is absent; JSON of {"LineItemID":12,"Quantity":4} leaves ProductName
            // "", TaxPrcnt 0.0 and InstallDate null.
            LineItemID = 0;
            HomeBuyerID = 0;
            LineType = "";
            AreaID = 0;
            Area = "";
            ZENLAVOProductCode = "";
            ZENLAVOProductID = 0;
            ProductName = "";
            ProductColor = "";
            Supplier = "";
            Quantity = 0.0;
            UnitType = "";
            Note = "";
            AdjNetSellPrice = 0.0;
            LineTotal = 0.0;
            TaxType = false;
            TaxPrcnt = 0.0;
            BldrTotal = 0.0;
            HBTotal = 0.0;
            Prtcptn = 0.0;
            OELineCreated = false;
            ProdCatName = "";
            // InstallDate defaults to null, so an item sent without an install date stays null
            // through GenerateModel rather than getting a placeholder date.
            InstallDate = null;
            Description = "";
            Diagonal = false;
            VerifyQty = false;
            Details = "";
            OptionQty = 0.0;
            ZENLAVOColorSeqNum = 0;
            PrivStyleNum = "";
            ProductColorNumber = "";
            // LineType2 is a bool kept apart from the string LineType; the two are defaulted and
            // copied independently.
            LineType2 = false;
            WOLineNote = "";
            UnsedString = "";
            BillQty = 0.0;
            OriginalQty = 0.0;
            OriginalBldr = 0.0;
            OriginalBuy = 0.0;
            InsertedBy = "";
            // Both audit timestamps start as null and are only set when the payload or the domain
            // object provides them.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Because this() runs first, a null zlineitem produces a DTO holding only the defaults,
        /// with LineItemID 0.
        /// </summary>
        public ZLineItemJsonModel( Zenlavo.Model.Common.ZLineItem zlineitem) : this()
        {
            if (zlineitem != null)
            {
                // Straight assignments with no rounding or validation: a Quantity of 2.5 and a
                // LineTotal of 37.125 come across as the domain holds them, and null strings stay
                // null.
                LineItemID = zlineitem.LineItemID;
                HomeBuyerID = zlineitem.HomeBuyerID;
                LineType = zlineitem.LineType;
                AreaID = zlineitem.AreaID;
                Area = zlineitem.Area;
                ZENLAVOProductCode = zlineitem.ZENLAVOProductCode;
                ZENLAVOProductID = zlineitem.ZENLAVOProductID;
                ProductName = zlineitem.ProductName;
                ProductColor = zlineitem.ProductColor;
                Supplier = zlineitem.Supplier;
                Quantity = zlineitem.Quantity;
                UnitType = zlineitem.UnitType;
                Note = zlineitem.Note;
                AdjNetSellPrice = zlineitem.AdjNetSellPrice;
                LineTotal = zlineitem.LineTotal;
                TaxType = zlineitem.TaxType;
                TaxPrcnt = zlineitem.TaxPrcnt;
                BldrTotal = zlineitem.BldrTotal;
                HBTotal = zlineitem.HBTotal;
                Prtcptn = zlineitem.Prtcptn;
                OELineCreated = zlineitem.OELineCreated;
                ProdCatName = zlineitem.ProdCatName;
                InstallDate = zlineitem.InstallDate;
                Description = zlineitem.Description;
                Diagonal = zlineitem.Diagonal;
                VerifyQty = zlineitem.VerifyQty;
                Details = zlineitem.Details;
                OptionQty = zlineitem.OptionQty;
                ZENLAVOColorSeqNum = zlineitem.ZENLAVOColorSeqNum;
                PrivStyleNum = zlineitem.PrivStyleNum;
                ProductColorNumber = zlineitem.ProductColorNumber;
                LineType2 = zlineitem.LineType2;
                WOLineNote = zlineitem.WOLineNote;
                UnsedString = zlineitem.UnsedString;
                BillQty = zlineitem.BillQty;
                OriginalQty = zlineitem.OriginalQty;
                OriginalBldr = zlineitem.OriginalBldr;
                OriginalBuy = zlineitem.OriginalBuy;
                InsertedBy = zlineitem.InsertedBy;
                InsertedDateTime = zlineitem.InsertedDateTime;
                LastChangedBy = zlineitem.LastChangedBy;
                LastChangedDateTime = zlineitem.LastChangedDateTime;
            }
        }

        // ***** Properties *****
        [JsonProperty]
        public int LineItemID { get; set; }
        [JsonProperty]
        public int HomeBuyerID { get; set; }
        [JsonProperty]
        public string LineType { get; set; }
        [JsonProperty]
        public int AreaID { get; set; }
        [JsonProperty]
        public string Area { get; set; }
        [JsonProperty]
        public string ZENLAVOProductCode { get; set; }
        [JsonProperty]
        public int ZENLAVOProductID { get; set; }
        [JsonProperty]
        public string ProductName { get; set; }
        [JsonProperty]
        public string ProductColor { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public double Quantity { get; set; }
        [JsonProperty]
        public string UnitType { get; set; }
        [JsonProperty]
        public string Note { get; set; }
        [JsonProperty]
        public double AdjNetSellPrice { get; set; }
        [JsonProperty]
        public double LineTotal { get; set; }
        [JsonProperty]
        public bool TaxType { get; set; }
        [JsonProperty]
        public double TaxPrcnt { get; set; }
        [JsonProperty]
        public double BldrTotal { get; set; }
        [JsonProperty]
        public double HBTotal { get; set; }
        [JsonProperty]
        public double Prtcptn { get; set; }
        [JsonProperty]
        public bool OELineCreated { get; set; }
        [JsonProperty]
        public string ProdCatName { get; set; }
        /// <summary>
        /// InstallDate is a Date rather than DateTime, so it goes through ZenlavoDateConverter for
        /// both reading and writing; the audit timestamps use Json.NET's default DateTime handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InstallDate { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public bool Diagonal { get; set; }
        [JsonProperty]
        public bool VerifyQty { get; set; }
        [JsonProperty]
        public string Details { get; set; }
        [JsonProperty]
        public double OptionQty { get; set; }
        [JsonProperty]
        public int ZENLAVOColorSeqNum { get; set; }
        [JsonProperty]
        public string PrivStyleNum { get; set; }
        [JsonProperty]
        public string ProductColorNumber { get; set; }
        [JsonProperty]
        public bool LineType2 { get; set; }
        [JsonProperty]
        public string WOLineNote { get; set; }
        [JsonProperty]
        public string UnsedString { get; set; }
        [JsonProperty]
        public double BillQty { get; set; }
        [JsonProperty]
        public double OriginalQty { get; set; }
        [JsonProperty]
        public double OriginalBldr { get; set; }
        [JsonProperty]
        public double OriginalBuy { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        // ***** Methods *****
        public ZLineItem GenerateModel()
        {
            // LineItemID selects the record to update; when Get returns null a new ZLineItem takes
            // its place, so the same method serves inserts and updates.
            Zenlavo.Model.Common.ZLineItem zlineitem = ZLineItem.Get(LineItemID);

            if (zlineitem == null)
            {
                zlineitem = new Zenlavo.Model.Common.ZLineItem();
            }

            // No totals are recomputed and nothing is merged. LineTotal, BldrTotal and HBTotal are
            // taken as sent, so a payload with Quantity 3 and LineTotal 30 stores 30 as is, and
            // one that omits LineTotal stores 0.
            zlineitem.LineItemID = LineItemID;
            zlineitem.HomeBuyerID = HomeBuyerID;
            zlineitem.LineType = LineType;
            zlineitem.AreaID = AreaID;
            zlineitem.Area = Area;
            zlineitem.ZENLAVOProductCode = ZENLAVOProductCode;
            zlineitem.ZENLAVOProductID = ZENLAVOProductID;
            zlineitem.ProductName = ProductName;
            zlineitem.ProductColor = ProductColor;
            zlineitem.Supplier = Supplier;
            zlineitem.Quantity = Quantity;
            zlineitem.UnitType = UnitType;
            zlineitem.Note = Note;
            zlineitem.AdjNetSellPrice = AdjNetSellPrice;
            zlineitem.LineTotal = LineTotal;
            zlineitem.TaxType = TaxType;
            zlineitem.TaxPrcnt = TaxPrcnt;
            zlineitem.BldrTotal = BldrTotal;
            zlineitem.HBTotal = HBTotal;
            zlineitem.Prtcptn = Prtcptn;
            zlineitem.OELineCreated = OELineCreated;
            zlineitem.ProdCatName = ProdCatName;
            zlineitem.InstallDate = InstallDate;
            zlineitem.Description = Description;
            zlineitem.Diagonal = Diagonal;
            zlineitem.VerifyQty = VerifyQty;
            zlineitem.Details = Details;
            zlineitem.OptionQty = OptionQty;
            zlineitem.ZENLAVOColorSeqNum = ZENLAVOColorSeqNum;
            zlineitem.PrivStyleNum = PrivStyleNum;
            zlineitem.ProductColorNumber = ProductColorNumber;
            zlineitem.LineType2 = LineType2;
            zlineitem.WOLineNote = WOLineNote;
            zlineitem.UnsedString = UnsedString;
            zlineitem.BillQty = BillQty;
            zlineitem.OriginalQty = OriginalQty;
            zlineitem.OriginalBldr = OriginalBldr;
            zlineitem.OriginalBuy = OriginalBuy;
            // The audit fields are overwritten from the DTO like the rest, so an omitted
            // LastChangedDateTime clears the stored one to null.
            zlineitem.InsertedBy = InsertedBy;
            zlineitem.InsertedDateTime = InsertedDateTime;
            zlineitem.LastChangedBy = LastChangedBy;
            zlineitem.LastChangedDateTime = LastChangedDateTime;

            return zlineitem;
        }

        /// <summary>
        /// Fixed type name; no item data is exposed through ToString.
        /// </summary>
        public override string ToString()
        {
            return "ZLineItemJsonModel";
        }

        /// <summary>
        /// Equal exactly when LineItemID matches, so new items that share LineItemID 0 all compare
        /// equal, which affects Distinct, HashSet and dictionary use.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && 
                   obj is ZLineItemJsonModel && 
                   ( ( ZLineItemJsonModel ) obj ).LineItemID == LineItemID;
        }

        /// <summary>
        /// Uses the same key as Equals, so LineItemID should not change while the object is in a
        /// hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.LineItemID.GetHashCode();
        }

        public static List<ZLineItemJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ZLineItem> models)
        {
            // A null list gives an empty list rather than null, and each element, null or not,
            // yields one DTO in input order.
            List<ZLineItemJsonModel> jsonModels = new List<ZLineItemJsonModel>();
            if (models != null)
            {
                foreach (ZLineItem model in models)
                {
                    jsonModels.Add(new ZLineItemJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
