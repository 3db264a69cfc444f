/*
 * Moves one price-tag record between Zenlavo.Model.Common.PriceTag and JSON through
 * Newtonsoft.Json. The copy constructor and ToJsonModel fill this flat object from models for
 * serialization. Going the other way, Json.NET builds it through the private constructor and fills
 * the properties the JSON carries. GenerateModel then copies every property onto the object
 * PriceTag.Get returns for SeqNum, or onto a new PriceTag. The property declarations, the default
 * block, the constructor copy and the GenerateModel copy list the fields in the same order. A
 * field added to one of these must be added to all four.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

#endregion

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// All properties opt in through JsonProperty and have public setters, so incoming JSON can set
    /// any of them. That includes SeqNum and the Inserted and LastChanged audit values, which
    /// GenerateModel then writes onto the model.
    /// </summary>
    [JsonObject]
    public class PriceTagJsonModel
    {
        #region Constructors

        /// <summary>
        /// Json.NET starts deserialization here. Fields absent from the JSON keep these defaults:
        /// strings empty rather than null, ints 0, doubles 0.0, BAProd false, and TransDate and
        /// both audit timestamps null. So a body that omits Price3 passes 0.0 through
        /// GenerateModel. The model's earlier Price3 is not kept.
        /// </summary>
        [JsonConstructor]
        private PriceTagJsonModel()
        {
            this.SeqNum = 0;
            this.Supplier = "";
            this.PriceToUse = 0;
            this.Supplier_Style = "";
            this.Private_Style = "";
            this.BlankSpace1 = 0;
            this.BlankSpace2 = 0;
            this.Roll_Price = 0.0;
            this.Cut_Price = 0.0;
            this.Contract_Labor = 0.0;
            this.Retail_Labor = 0.0;
            this.Pr_Code = "";
            this.StyleType = 0;
            this.SampleType = 0;
            this.FiberType = 0;
            this.AdhesiveType = 0;
            this.SeamSealer = 0;
            this.Load = 0.0;
            this.FreeNumeric = 0.0;
            this.FreeText_ = "";
            this.Quality = 0;
            this.Warranty = 0;
            this.Freight_Factor = 0.0;
            this.Round = "";
            this.Formula1 = "";
            this.Formula2 = "";
            this.Formula3 = "";
            this.Formula4 = "";
            this.Formula5 = "";
            this.Formula6 = "";
            this.Price1 = 0.0;
            this.Price2 = 0.0;
            this.Price3 = 0.0;
            this.Price4 = 0.0;
            this.Price5 = 0.0;
            this.Price6 = 0.0;
            this.Commission1 = 0.0;
            this.Commission2 = 0.0;
            this.Commission3 = 0.0;
            this.Commission4 = 0.0;
            this.Commission5 = 0.0;
            this.Commission6 = 0.0;
            this.PadCost = 0.0;
            this.SpecialRoll = 0.0;
            this.SpecialCut = 0.0;
            this.PurRebate = 0.0;
            this.AdvRebate = 0.0;
            this.YarnType = "";
            this.Item_Num = "";
            this.Manufacturer = "";
            this.PrivLabelCo = "";
            this.Units = "";
            this.PriceListSeqNum = 0;
            // TransDate is a Date, not a DateTime, and starts as null. Its JSON text form is set
            // by ZenlavoDateConverter on the property.
            this.TransDate = null;
            this.SerialNo = "";
            this.PrivStyleNum = "";
            this.Collection = "";
            this.ProdType = "";
            this.ItemLength = "";
            this.ItemWidth = "";
            // BAProd is the only bool property. It defaults to false, so JSON that omits it clears
            // the flag on the object GenerateModel returns.
            this.BAProd = false;
            this.ProdSpec1 = 0;
            this.ProdSpec2 = 0;
            this.ProdSpec3 = 0;
            this.FreeSpace = "";
            this.FHANum = "";
            this.MSRP = 0.0;
            this.Price7 = 0.0;
            this.Price8 = 0.0;
            this.Price9 = 0.0;
            this.Price10 = 0.0;
            this.Price11 = 0.0;
            this.Price12 = 0.0;
            this.Store_Code = 0;
            // UserName, InsertedBy and LastChangedBy are separate strings. Each defaults to empty
            // and each is copied on its own; none is filled from another.
            this.UserName = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the private constructor first, so a null tag gives an object holding only the
        /// defaults rather than an exception. With a non-null tag, every property is replaced by
        /// the tag's value as it stands. A null string on the tag therefore becomes null here, not
        /// the empty default.
        /// </summary>
        public PriceTagJsonModel(Zenlavo.Model.Common.PriceTag pricetag) : this()
        {
            if (pricetag != null)
            {
                this.SeqNum = pricetag.SeqNum;
                this.Supplier = pricetag.Supplier;
                this.PriceToUse = pricetag.PriceToUse;
                this.Supplier_Style = pricetag.Supplier_Style;
                this.Private_Style = pricetag.Private_Style;
                this.BlankSpace1 = pricetag.BlankSpace1;
                this.BlankSpace2 = pricetag.BlankSpace2;
                this.Roll_Price = pricetag.Roll_Price;
                this.Cut_Price = pricetag.Cut_Price;
                this.Contract_Labor = pricetag.Contract_Labor;
                this.Retail_Labor = pricetag.Retail_Labor;
                this.Pr_Code = pricetag.Pr_Code;
                this.StyleType = pricetag.StyleType;
                this.SampleType = pricetag.SampleType;
                this.FiberType = pricetag.FiberType;
                this.AdhesiveType = pricetag.AdhesiveType;
                this.SeamSealer = pricetag.SeamSealer;
                this.Load = pricetag.Load;
                this.FreeNumeric = pricetag.FreeNumeric;
                this.FreeText_ = pricetag.FreeText_;
                this.Quality = pricetag.Quality;
                this.Warranty = pricetag.Warranty;
                this.Freight_Factor = pricetag.Freight_Factor;
                this.Round = pricetag.Round;
                this.Formula1 = pricetag.Formula1;
                this.Formula2 = pricetag.Formula2;
                this.Formula3 = pricetag.Formula3;
                this.Formula4 = pricetag.Formula4;
                this.Formula5 = pricetag.Formula5;
                this.Formula6 = pricetag.Formula6;
                this.Price1 = pricetag.Price1;
                this.Price2 = pricetag.Price2;
                this.Price3 = pricetag.Price3;
                this.Price4 = pricetag.Price4;
                this.Price5 = pricetag.Price5;
                this.Price6 = pricetag.Price6;
                this.Commission1 = pricetag.Commission1;
                this.Commission2 = pricetag.Commission2;
                this.Commission3 = pricetag.Commission3;
                this.Commission4 = pricetag.Commission4;
                this.Commission5 = pricetag.Commission5;
                this.Commission6 = pricetag.Commission6;
                this.PadCost = pricetag.PadCost;
                this.SpecialRoll = pricetag.SpecialRoll;
                this.SpecialCut = pricetag.SpecialCut;
                this.PurRebate = pricetag.PurRebate;
                this.AdvRebate = pricetag.AdvRebate;
                this.YarnType = pricetag.YarnType;
                this.Item_Num = pricetag.Item_Num;
                this.Manufacturer = pricetag.Manufacturer;
                this.PrivLabelCo = pricetag.PrivLabelCo;
                this.Units = pricetag.Units;
                this.PriceListSeqNum = pricetag.PriceListSeqNum;
                this.TransDate = pricetag.TransDate;
                this.SerialNo = pricetag.SerialNo;
                this.PrivStyleNum = pricetag.PrivStyleNum;
                this.Collection = pricetag.Collection;
                this.ProdType = pricetag.ProdType;
                this.ItemLength = pricetag.ItemLength;
                this.ItemWidth = pricetag.ItemWidth;
                this.BAProd = pricetag.BAProd;
                this.ProdSpec1 = pricetag.ProdSpec1;
                this.ProdSpec2 = pricetag.ProdSpec2;
                this.ProdSpec3 = pricetag.ProdSpec3;
                this.FreeSpace = pricetag.FreeSpace;
                this.FHANum = pricetag.FHANum;
                this.MSRP = pricetag.MSRP;
                this.Price7 = pricetag.Price7;
                this.Price8 = pricetag.Price8;
                this.Price9 = pricetag.Price9;
                this.Price10 = pricetag.Price10;
                this.Price11 = pricetag.Price11;
                this.Price12 = pricetag.Price12;
                this.Store_Code = pricetag.Store_Code;
                this.UserName = pricetag.UserName;
                this.InsertedBy = pricetag.InsertedBy;
                this.InsertedDateTime = pricetag.InsertedDateTime;
                this.LastChangedBy = pricetag.LastChangedBy;
                this.LastChangedDateTime = pricetag.LastChangedDateTime;
            }
        }

        #endregion

        #region Fields/Properties

        /// <summary>
        /// SeqNum is the key for GenerateModel, Equals and GetHashCode. Because it is an int, a
        /// body without it deserializes to 0.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        /// <summary>
        /// No range is enforced on PriceToUse or the other int fields in this class. Any int from
        /// JSON is passed on to the model.
        /// </summary>
        [JsonProperty]
        public int PriceToUse { get; set; }

        [JsonProperty]
        public string Supplier_Style { get; set; }

        [JsonProperty]
        public string Private_Style { get; set; }

        [JsonProperty]
        public int BlankSpace1 { get; set; }

        [JsonProperty]
        public int BlankSpace2 { get; set; }

        /// <summary>
        /// Roll_Price, Cut_Price, the labor fields and the other money-like values are doubles.
        /// JSON numbers therefore land as binary floating point, and a value such as 0.1 is not
        /// held exactly.
        /// </summary>
        [JsonProperty]
        public double Roll_Price { get; set; }

        [JsonProperty]
        public double Cut_Price { get; set; }

        [JsonProperty]
        public double Contract_Labor { get; set; }

        [JsonProperty]
        public double Retail_Labor { get; set; }

        [JsonProperty]
        public string Pr_Code { get; set; }

        [JsonProperty]
        public int StyleType { get; set; }

        [JsonProperty]
        public int SampleType { get; set; }

        [JsonProperty]
        public int FiberType { get; set; }

        [JsonProperty]
        public int AdhesiveType { get; set; }

        [JsonProperty]
        public int SeamSealer { get; set; }

        [JsonProperty]
        public double Load { get; set; }

        [JsonProperty]
        public double FreeNumeric { get; set; }

        [JsonProperty]
        public string FreeText_ { get; set; }

        [JsonProperty]
        public int Quality { get; set; }

        [JsonProperty]
        public int Warranty { get; set; }

        [JsonProperty]
        public double Freight_Factor { get; set; }

        [JsonProperty]
        public string Round { get; set; }

        /// <summary>
        /// Formula1 to Formula6 are plain strings. This class only carries them and evaluates none
        /// of them.
        /// </summary>
        [JsonProperty]
        public string Formula1 { get; set; }

        [JsonProperty]
        public string Formula2 { get; set; }

        [JsonProperty]
        public string Formula3 { get; set; }

        [JsonProperty]
        public string Formula4 { get; set; }

        [JsonProperty]
        public string Formula5 { get; set; }

        [JsonProperty]
        public string Formula6 { get; set; }

        /// <summary>
        /// Price1 to Price6 sit here, and Price7 to Price12 come later, after MSRP. All twelve are
        /// doubles defaulting to 0.0. Each PriceN is copied to the PriceN of the same number in
        /// both directions.
        /// </summary>
        [JsonProperty]
        public double Price1 { get; set; }

        [JsonProperty]
        public double Price2 { get; set; }

        [JsonProperty]
        public double Price3 { get; set; }

        [JsonProperty]
        public double Price4 { get; set; }

        [JsonProperty]
        public double Price5 { get; set; }

        [JsonProperty]
        public double Price6 { get; set; }

        /// <summary>
        /// Commission1 to Commission6 are doubles defaulting to 0.0. Each is copied to the
        /// Commission of the same number in both directions.
        /// </summary>
        [JsonProperty]
        public double Commission1 { get; set; }

        [JsonProperty]
        public double Commission2 { get; set; }

        [JsonProperty]
        public double Commission3 { get; set; }

        [JsonProperty]
        public double Commission4 { get; set; }

        [JsonProperty]
        public double Commission5 { get; set; }

        [JsonProperty]
        public double Commission6 { get; set; }

        [JsonProperty]
        public double PadCost { get; set; }

        [JsonProperty]
        public double SpecialRoll { get; set; }

        [JsonProperty]
        public double SpecialCut { get; set; }

        [JsonProperty]
        public double PurRebate { get; set; }

        [JsonProperty]
        public double AdvRebate { get; set; }

        [JsonProperty]
        public string YarnType { get; set; }

        [JsonProperty]
        public string Item_Num { get; set; }

        [JsonProperty]
        public string Manufacturer { get; set; }

        [JsonProperty]
        public string PrivLabelCo { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        /// <summary>
        /// PriceListSeqNum is an int separate from SeqNum. It plays no part in lookup, equality or
        /// hashing.
        /// </summary>
        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        /// <summary>
        /// TransDate is the only property in this class with a custom converter. InsertedDateTime
        /// and LastChangedDateTime are DateTime? and use Json.NET's own date handling. Changing
        /// TransDate's wire format therefore means changing the converter, not this class.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TransDate { get; set; }

        [JsonProperty]
        public string SerialNo { get; set; }

        [JsonProperty]
        public string PrivStyleNum { get; set; }

        [JsonProperty]
        public string Collection { get; set; }

        [JsonProperty]
        public string ProdType { get; set; }

        /// <summary>
        /// ItemLength and ItemWidth are strings, not numbers. Whatever text the JSON holds is
        /// passed on unchanged.
        /// </summary>
        [JsonProperty]
        public string ItemLength { get; set; }

        [JsonProperty]
        public string ItemWidth { get; set; }

        [JsonProperty]
        public bool BAProd { get; set; }

        [JsonProperty]
        public int ProdSpec1 { get; set; }

        [JsonProperty]
        public int ProdSpec2 { get; set; }

        [JsonProperty]
        public int ProdSpec3 { get; set; }

        [JsonProperty]
        public string FreeSpace { get; set; }

        [JsonProperty]
        public string FHANum { get; set; }

        [JsonProperty]
        public double MSRP { get; set; }

        [JsonProperty]
        public double Price7 { get; set; }

        [JsonProperty]
        public double Price8 { get; set; }

        [JsonProperty]
        public double Price9 { get; set; }

        [JsonProperty]
        public double Price10 { get; set; }

        [JsonProperty]
        public double Price11 { get; set; }

        [JsonProperty]
        public double Price12 { get; set; }

        /// <summary>
        /// Store_Code is an int copied to Store_Code on the model. It has no role in lookup.
        /// </summary>
        [JsonProperty]
        public int Store_Code { get; set; }

        [JsonProperty]
        public string UserName { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Both audit timestamps are nullable and default to null. GenerateModel writes them over
        /// the fetched model's values, so a body that omits them leaves them null on the returned
        /// tag.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Calls PriceTag.Get with SeqNum and falls back to a new PriceTag when that returns null.
        /// It then assigns every property, so none of these fields keeps the fetched tag's own
        /// value. Example: JSON {"SeqNum": 12, "Price1": 9.5} yields the object Get(12) returns, or
        /// a new tag. That tag has Price1 9.5, every other double 0.0 and every string empty. The
        /// result is only returned here.
        /// </summary>
        public Zenlavo.Model.Common.PriceTag GenerateModel()
        {
            Zenlavo.Model.Common.PriceTag jsonPriceTag = Zenlavo.Model.Common.PriceTag.Get(this.SeqNum);
            if (jsonPriceTag == null)
            {
                jsonPriceTag = new Zenlavo.Model.Common.PriceTag();
            }

            // SeqNum is written even on the fetched object, so a tag created on the fallback path
            // still carries the requested SeqNum.
            jsonPriceTag.SeqNum = this.SeqNum;
            jsonPriceTag.Supplier = this.Supplier;
            jsonPriceTag.PriceToUse = this.PriceToUse;
            jsonPriceTag.Supplier_Style = this.Supplier_Style;
            jsonPriceTag.Private_Style = this.Private_Style;
            jsonPriceTag.BlankSpace1 = this.BlankSpace1;
            jsonPriceTag.BlankSpace2 = this.BlankSpace2;
            jsonPriceTag.Roll_Price = this.Roll_Price;
            jsonPriceTag.Cut_Price = this.Cut_Price;
            jsonPriceTag.Contract_Labor = this.Contract_Labor;
            jsonPriceTag.Retail_Labor = this.Retail_Labor;
            jsonPriceTag.Pr_Code = this.Pr_Code;
            jsonPriceTag.StyleType = this.StyleType;
            jsonPriceTag.SampleType = this.SampleType;
            jsonPriceTag.FiberType = this.FiberType;
            jsonPriceTag.AdhesiveType = this.AdhesiveType;
            jsonPriceTag.SeamSealer = this.SeamSealer;
            jsonPriceTag.Load = this.Load;
            jsonPriceTag.FreeNumeric = this.FreeNumeric;
            jsonPriceTag.FreeText_ = this.FreeText_;
            jsonPriceTag.Quality = this.Quality;
            jsonPriceTag.Warranty = this.Warranty;
            jsonPriceTag.Freight_Factor = this.Freight_Factor;
            jsonPriceTag.Round = this.Round;
            jsonPriceTag.Formula1 = this.Formula1;
            jsonPriceTag.Formula2 = this.Formula2;
            jsonPriceTag.Formula3 = this.Formula3;
            jsonPriceTag.Formula4 = this.Formula4;
            jsonPriceTag.Formula5 = this.Formula5;
            jsonPriceTag.Formula6 = this.Formula6;
            jsonPriceTag.Price1 = this.Price1;
            jsonPriceTag.Price2 = this.Price2;
            jsonPriceTag.Price3 = this.Price3;
            jsonPriceTag.Price4 = this.Price4;
            jsonPriceTag.Price5 = this.Price5;
            jsonPriceTag.Price6 = this.Price6;
            jsonPriceTag.Commission1 = this.Commission1;
            jsonPriceTag.Commission2 = this.Commission2;
            jsonPriceTag.Commission3 = this.Commission3;
            jsonPriceTag.Commission4 = this.Commission4;
            jsonPriceTag.Commission5 = this.Commission5;
            jsonPriceTag.Commission6 = this.Commission6;
            jsonPriceTag.PadCost = this.PadCost;
            jsonPriceTag.SpecialRoll = this.SpecialRoll;
            jsonPriceTag.SpecialCut = this.SpecialCut;
            jsonPriceTag.PurRebate = this.PurRebate;
            jsonPriceTag.AdvRebate = this.AdvRebate;
            jsonPriceTag.YarnType = this.YarnType;
            jsonPriceTag.Item_Num = this.Item_Num;
            jsonPriceTag.Manufacturer = this.Manufacturer;
            jsonPriceTag.PrivLabelCo = this.PrivLabelCo;
            jsonPriceTag.Units = this.Units;
            jsonPriceTag.PriceListSeqNum = this.PriceListSeqNum;
            jsonPriceTag.TransDate = this.TransDate;
            jsonPriceTag.SerialNo = this.SerialNo;
            jsonPriceTag.PrivStyleNum = this.PrivStyleNum;
            jsonPriceTag.Collection = this.Collection;
            jsonPriceTag.ProdType = this.ProdType;
            jsonPriceTag.ItemLength = this.ItemLength;
            jsonPriceTag.ItemWidth = this.ItemWidth;
            jsonPriceTag.BAProd = this.BAProd;
            jsonPriceTag.ProdSpec1 = this.ProdSpec1;
            jsonPriceTag.ProdSpec2 = this.ProdSpec2;
            jsonPriceTag.ProdSpec3 = this.ProdSpec3;
            jsonPriceTag.FreeSpace = this.FreeSpace;
            jsonPriceTag.FHANum = this.FHANum;
            jsonPriceTag.MSRP = this.MSRP;
            jsonPriceTag.Price7 = this.Price7;
            jsonPriceTag.Price8 = this.Price8;
            jsonPriceTag.Price9 = this.Price9;
            jsonPriceTag.Price10 = this.Price10;
            jsonPriceTag.Price11 = this.Price11;
            jsonPriceTag.Price12 = this.Price12;
            jsonPriceTag.Store_Code = this.Store_Code;
            jsonPriceTag.UserName = this.UserName;
            jsonPriceTag.InsertedBy = this.InsertedBy;
            jsonPriceTag.InsertedDateTime = this.InsertedDateTime;
            jsonPriceTag.LastChangedBy = this.LastChangedBy;
            jsonPriceTag.LastChangedDateTime = this.LastChangedDateTime;

            return jsonPriceTag;
        }

        /// <summary>
        /// Returns a fixed type name with no field values, so a log line shows the kind of object
        /// but not which record it is.
        /// </summary>
        public override string ToString()
        {
            return "PriceTagJsonModel";
        }

        /// <summary>
        /// Two tags with the same SeqNum are equal whatever their prices or text. Null or another
        /// type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is PriceTagJsonModel && ((PriceTagJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Uses SeqNum alone, matching Equals, so hashed collections treat two tags with the same
        /// SeqNum as one key.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Keeps the input order. A null list returns an empty list, not null. A null element
        /// becomes an entry holding only defaults, with SeqNum 0.
        /// </summary>
        public static List<PriceTagJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PriceTag> models)
        {
            List<PriceTagJsonModel> jsonModels = new List<PriceTagJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.PriceTag model in models)
                {
                    jsonModels.Add(new PriceTagJsonModel(model));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
