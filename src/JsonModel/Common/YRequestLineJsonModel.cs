/*
 * Converts request-line records between the domain YRequestLine and a flat shape that Json.NET
 * reads and writes. Json.NET builds incoming objects through the private constructor, so any key
 * missing from the JSON leaves its property at an empty string, zero, false or null. The public
 * constructor starts from those same defaults and then takes every value from a domain object.
 * GenerateModel goes the other way: it fetches the stored line by LineID and overwrites all of its
 * properties, while ToJsonModel maps whole lists. Equality and hashing depend on LineID alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    // YRequestLine DTO
    [JsonObject]
    public class YRequestLineJsonModel
    {
        // ***** Constructors *****
        // [JsonConstructor] the jsonconstructor default values and nullable types allow defaults to be set for propertyy .( ex. ProductType) not defined in JSON Object 

        [JsonConstructor]
        private YRequestLineJsonModel()
        {
            // Json.NET runs this before filling properties from the payload, so each value here
            // survives only when its key is absent; JSON of {"LineID":5} yields Product "" and Qty
            // 0.0.
            RequestID = 0;
            LineID = 0;
            Product = "";
            ZENLAVOProductID = 0;
            Color = "";
            ZENLAVOColorID = 0;
            Description = "";
            DdctStd = false;
            Print = false;
            Qty = 0.0;
            Units = "";
            Cost = 0.0;
            UseTax = 0.0;
            Labor = 0.0;
            GP = 0.0;
            GrossSell = 0.0;
            SalesTax = 0.0;
            NetSell = 0.0;
            BldrPrice = 0.0;
            BuyerPrice = 0.0;
            Participation = 0.0;
            PC = "";
            Width = 0.0;
            Length = 0.0;
            Instruct = "";
            Instruct2 = "";
            ZENLAVOLaborID = 0;
            PrivateProduct = "";
            Supplier = "";
            PrivateSupplier = "";
            GroutRFMSID = 0;
            GroutProduct = "";
            GroutColor = "";
            GroutColorNum = "";
            InsertedBy = "";
            // The audit timestamps default to null rather than a real date, so an absent timestamp
            // stays null all the way through GenerateModel.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() runs the default assignments first, so passing null yields the same
        /// all-default object as deserializing an empty JSON object.
        /// </summary>
        public YRequestLineJsonModel( Zenlavo.Model.Common.YRequestLine yrequestline) : this()
        {
            // Without this check the first property read would throw on null; with it, the
            // defaults above are kept unchanged.
            if (yrequestline != null)
            {
                // Values are assigned straight across with no conversion or validation, so a null
                // string on the domain object replaces the empty-string default with null.
                RequestID = yrequestline.RequestID;
                LineID = yrequestline.LineID;
                Product = yrequestline.Product;
                ZENLAVOProductID = yrequestline.ZENLAVOProductID;
                Color = yrequestline.Color;
                ZENLAVOColorID = yrequestline.ZENLAVOColorID;
                Description = yrequestline.Description;
                DdctStd = yrequestline.DdctStd;
                Print = yrequestline.Print;
                Qty = yrequestline.Qty;
                Units = yrequestline.Units;
                Cost = yrequestline.Cost;
                UseTax = yrequestline.UseTax;
                Labor = yrequestline.Labor;
                GP = yrequestline.GP;
                GrossSell = yrequestline.GrossSell;
                SalesTax = yrequestline.SalesTax;
                NetSell = yrequestline.NetSell;
                BldrPrice = yrequestline.BldrPrice;
                BuyerPrice = yrequestline.BuyerPrice;
                Participation = yrequestline.Participation;
                PC = yrequestline.PC;
                Width = yrequestline.Width;
                Length = yrequestline.Length;
                Instruct = yrequestline.Instruct;
                Instruct2 = yrequestline.Instruct2;
                ZENLAVOLaborID = yrequestline.ZENLAVOLaborID;
                PrivateProduct = yrequestline.PrivateProduct;
                Supplier = yrequestline.Supplier;
                PrivateSupplier = yrequestline.PrivateSupplier;
                GroutRFMSID = yrequestline.GroutRFMSID;
                GroutProduct = yrequestline.GroutProduct;
                GroutColor = yrequestline.GroutColor;
                GroutColorNum = yrequestline.GroutColorNum;
                InsertedBy = yrequestline.InsertedBy;
                InsertedDateTime = yrequestline.InsertedDateTime;
                LastChangedBy = yrequestline.LastChangedBy;
                LastChangedDateTime = yrequestline.LastChangedDateTime;
            }
        }

        // ***** Properties *****
        [JsonProperty]
        public int RequestID { get; set; }
        [JsonProperty]
        public int LineID { get; set; }
        [JsonProperty]
        public string Product { get; set; }
        [JsonProperty]
        public int ZENLAVOProductID { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        [JsonProperty]
        public int ZENLAVOColorID { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public bool DdctStd { get; set; }
        [JsonProperty]
        public bool Print { get; set; }
        [JsonProperty]
        public double Qty { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public double Cost { get; set; }
        [JsonProperty]
        public double UseTax { get; set; }
        [JsonProperty]
        public double Labor { get; set; }
        [JsonProperty]
        public double GP { get; set; }
        [JsonProperty]
        public double GrossSell { get; set; }
        [JsonProperty]
        public double SalesTax { get; set; }
        [JsonProperty]
        public double NetSell { get; set; }
        [JsonProperty]
        public double BldrPrice { get; set; }
        [JsonProperty]
        public double BuyerPrice { get; set; }
        [JsonProperty]
        public double Participation { get; set; }
        [JsonProperty]
        public string PC { get; set; }
        [JsonProperty]
        public double Width { get; set; }
        [JsonProperty]
        public double Length { get; set; }
        [JsonProperty]
        public string Instruct { get; set; }
        [JsonProperty]
        public string Instruct2 { get; set; }
        [JsonProperty]
        public int ZENLAVOLaborID { get; set; }
        [JsonProperty]
        public string PrivateProduct { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string PrivateSupplier { get; set; }
        [JsonProperty]
        public int GroutRFMSID { get; set; }
        [JsonProperty]
        public string GroutProduct { get; set; }
        [JsonProperty]
        public string GroutColor { get; set; }
        [JsonProperty]
        public string GroutColorNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Nullable, so a line without an insert time carries null instead of a made-up date.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        // ***** Methods *****
        public YRequestLine GenerateModel()
        {
            // The stored line is looked up by LineID so that an update edits it in place; when Get
            // returns null, a new instance is built instead, so one method serves both inserts and
            // updates.
            Zenlavo.Model.Common.YRequestLine yrequestline = YRequestLine.Get(LineID);

            if (yrequestline == null)
            {
                yrequestline = new Zenlavo.Model.Common.YRequestLine();
            }

            yrequestline.RequestID = RequestID;
            yrequestline.LineID = LineID;
            yrequestline.Product = Product;
            yrequestline.ZENLAVOProductID = ZENLAVOProductID;
            yrequestline.Color = Color;
            yrequestline.ZENLAVOColorID = ZENLAVOColorID;
            yrequestline.Description = Description;
            yrequestline.DdctStd = DdctStd;
            yrequestline.Print = Print;
            yrequestline.Qty = Qty;
            yrequestline.Units = Units;
            yrequestline.Cost = Cost;
            yrequestline.UseTax = UseTax;
            yrequestline.Labor = Labor;
            yrequestline.GP = GP;
            yrequestline.GrossSell = GrossSell;
            yrequestline.SalesTax = SalesTax;
            yrequestline.NetSell = NetSell;
            yrequestline.BldrPrice = BldrPrice;
            yrequestline.BuyerPrice = BuyerPrice;
            yrequestline.Participation = Participation;
            yrequestline.PC = PC;
            yrequestline.Width = Width;
            yrequestline.Length = Length;
            yrequestline.Instruct = Instruct;
            yrequestline.Instruct2 = Instruct2;
            yrequestline.ZENLAVOLaborID = ZENLAVOLaborID;
            yrequestline.PrivateProduct = PrivateProduct;
            yrequestline.Supplier = Supplier;
            yrequestline.PrivateSupplier = PrivateSupplier;
            yrequestline.GroutRFMSID = GroutRFMSID;
            yrequestline.GroutProduct = GroutProduct;
            yrequestline.GroutColor = GroutColor;
            yrequestline.GroutColorNum = GroutColorNum;
            // The audit fields also come from the DTO, so whatever the client sent, or null when
            // omitted, replaces the stored stamps; nothing here takes them from the current user
            // or clock.
            yrequestline.InsertedBy = InsertedBy;
            yrequestline.InsertedDateTime = InsertedDateTime;
            yrequestline.LastChangedBy = LastChangedBy;
            yrequestline.LastChangedDateTime = LastChangedDateTime;

            // This method makes no save call; the caller decides what to do with the returned
            // object.
            return yrequestline;
        }

        /// <summary>
        /// Returns a fixed type name, so no field values of the line appear where the object is
        /// printed.
        /// </summary>
        public override string ToString()
        {
            return "YRequestLineJsonModel";
        }

        /// <summary>
        /// Two models are equal when their LineIDs match, whatever their other fields hold; two new
        /// lines that both carry LineID 0 therefore compare equal, and a HashSet keeps only one of
        /// them.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && 
                   obj is YRequestLineJsonModel && 
                   ( ( YRequestLineJsonModel ) obj ).LineID == LineID;
        }

        /// <summary>
        /// Hashes the same key that Equals compares, so LineID should not change while the object
        /// sits in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.LineID.GetHashCode();
        }

        public static List<YRequestLineJsonModel> ToJsonModel(List<Zenlavo.Model.Common.YRequestLine> models)
        {
            List<YRequestLineJsonModel> jsonModels = new List<YRequestLineJsonModel>();
            // A null list gives an empty list rather than null. A null element becomes an
            // all-default model through the constructor's null check, and the input order is kept.
            if (models != null)
            {
                foreach (YRequestLine model in models)
                {
                    jsonModels.Add(new YRequestLineJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
