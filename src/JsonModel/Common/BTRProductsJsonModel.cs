/*
 * Serves as the Json.NET form of a BTRProducts record, which holds many string, double, bool and
 * date properties. Values enter either through the public constructor, which copies a model, or
 * through Json.NET, which uses the private constructor and then sets each tagged property.
 * GenerateModel reverses this: it asks BTRProducts.Get for the record with this SeqNum, falls back
 * to a new BTRProducts when that is null, and assigns all properties onto it. ToJsonModel converts
 * a whole list, and Equals and GetHashCode compare SeqNum alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class BTRProductsJsonModel
    {
        /// <summary>
        /// Because Json.NET uses this constructor, these defaults are what a property holds when
        /// the JSON omits it. Strings become empty, doubles 0d, MergeFlag false, and dates and
        /// times null. GenerateModel later copies these defaults onto the model as well.
        /// </summary>
        [JsonConstructorAttribute]
        private BTRProductsJsonModel()
        {
            this.SeqNum = 0;
            this.PrCode = "";
            this.Manufacturer = "";
            this.Supplier = "";
            this.PrivLabelCo = "";
            this.Supplier_Style = "";
            this.Private_Style = "";
            this.FiberManf = "";
            this.RollCost = 0d;
            this.CutCost = 0d;
            this.PadCost = 0d;
            this.ContractLabor = 0d;
            this.RetailLabor = 0d;
            this.FreightFactor = 0d;
            this.SpecialRollCost = 0d;
            this.SpecialCutCost = 0d;
            this.PurchaseRebate = 0d;
            this.AdvertisingRebate = 0d;
            this.StyleType = "";
            this.SampleType = "";
            this.FiberType = "";
            this.AdhesiveType = "";
            this.SeamSealer = "";
            this.Quality = "";
            this.Warranty = "";
            this.StyleNum = "";
            this.Units = "";
            this.SerialNo = "";
            this.FOBPoint = "";
            this.PrivStyleNum = "";
            this.PrivSerialNo = "";
            // InActiveDate and EffectiveDate are Zenlavo Date values, and null is their default.
            this.InActiveDate = null;
            // Collection sits between the two Date values in this list; its default is empty like
            // the other strings.
            this.Collection = "";
            this.RollLength = 0d;
            this.RollWidth = 0d;
            this.Backing = "";
            this.PileHeight = 0d;
            this.Weight = 0d;
            this.ToxicityNum = "";
            this.ItemLength = "";
            this.ItemWidth = "";
            this.FHANum = "";
            this.MSRP = 0d;
            this.UserField = "";
            this.SenderID = "";
            this.AcctNum = "";
            // MergeFlag is a plain bool, so JSON that omits it yields false, with no way to tell
            // that apart from an explicit false.
            this.MergeFlag = false;
            this.EffectiveDate = null;
            this.UnitsinCarton = 0d;
            this.CartonUOM = "";
            this.Xtra = "";
            // InsertDateTime is a separate property from InsertedDateTime below. Both default to
            // null and are copied independently, so setting one never changes the other.
            this.InsertDateTime = null;
            this.DLFileName = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the private constructor first, so a null btrproducts leaves all defaults in place
        /// instead of throwing. For a non-null model, every property is copied in the same order as
        /// the declarations.
        /// </summary>
        public BTRProductsJsonModel(Zenlavo.Model.Common.BTRProducts btrproducts) : this()
        {
            if (btrproducts != null)
            {
                this.SeqNum = btrproducts.SeqNum;
                this.PrCode = btrproducts.PrCode;
                this.Manufacturer = btrproducts.Manufacturer;
                this.Supplier = btrproducts.Supplier;
                this.PrivLabelCo = btrproducts.PrivLabelCo;
                this.Supplier_Style = btrproducts.Supplier_Style;
                this.Private_Style = btrproducts.Private_Style;
                this.FiberManf = btrproducts.FiberManf;
                this.RollCost = btrproducts.RollCost;
                this.CutCost = btrproducts.CutCost;
                this.PadCost = btrproducts.PadCost;
                this.ContractLabor = btrproducts.ContractLabor;
                this.RetailLabor = btrproducts.RetailLabor;
                this.FreightFactor = btrproducts.FreightFactor;
                this.SpecialRollCost = btrproducts.SpecialRollCost;
                this.SpecialCutCost = btrproducts.SpecialCutCost;
                this.PurchaseRebate = btrproducts.PurchaseRebate;
                this.AdvertisingRebate = btrproducts.AdvertisingRebate;
                this.StyleType = btrproducts.StyleType;
                this.SampleType = btrproducts.SampleType;
                this.FiberType = btrproducts.FiberType;
                this.AdhesiveType = btrproducts.AdhesiveType;
                this.SeamSealer = btrproducts.SeamSealer;
                this.Quality = btrproducts.Quality;
                this.Warranty = btrproducts.Warranty;
                this.StyleNum = btrproducts.StyleNum;
                this.Units = btrproducts.Units;
                this.SerialNo = btrproducts.SerialNo;
                this.FOBPoint = btrproducts.FOBPoint;
                this.PrivStyleNum = btrproducts.PrivStyleNum;
                this.PrivSerialNo = btrproducts.PrivSerialNo;
                // The Date values InActiveDate and EffectiveDate are assigned directly, so a model
                // with a null date keeps null here.
                this.InActiveDate = btrproducts.InActiveDate;
                this.Collection = btrproducts.Collection;
                this.RollLength = btrproducts.RollLength;
                this.RollWidth = btrproducts.RollWidth;
                this.Backing = btrproducts.Backing;
                this.PileHeight = btrproducts.PileHeight;
                this.Weight = btrproducts.Weight;
                this.ToxicityNum = btrproducts.ToxicityNum;
                this.ItemLength = btrproducts.ItemLength;
                this.ItemWidth = btrproducts.ItemWidth;
                this.FHANum = btrproducts.FHANum;
                this.MSRP = btrproducts.MSRP;
                this.UserField = btrproducts.UserField;
                this.SenderID = btrproducts.SenderID;
                this.AcctNum = btrproducts.AcctNum;
                // MergeFlag and the doubles copy their model values exactly, so, for example, a
                // model MSRP of 0 and an unset MSRP look the same in JSON.
                this.MergeFlag = btrproducts.MergeFlag;
                this.EffectiveDate = btrproducts.EffectiveDate;
                this.UnitsinCarton = btrproducts.UnitsinCarton;
                this.CartonUOM = btrproducts.CartonUOM;
                this.Xtra = btrproducts.Xtra;
                this.InsertDateTime = btrproducts.InsertDateTime;
                this.DLFileName = btrproducts.DLFileName;
                this.InsertedBy = btrproducts.InsertedBy;
                this.InsertedDateTime = btrproducts.InsertedDateTime;
                this.LastChangedBy = btrproducts.LastChangedBy;
                this.LastChangedDateTime = btrproducts.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string PrCode { get; set; }

        [JsonProperty]
        public string Manufacturer { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string PrivLabelCo { get; set; }

        [JsonProperty]
        public string Supplier_Style { get; set; }

        [JsonProperty]
        public string Private_Style { get; set; }

        [JsonProperty]
        public string FiberManf { get; set; }

        /// <summary>
        /// These cost, labor, freight and rebate figures are doubles defaulting to 0d. They are
        /// copied in both directions without rounding or range checks, so negative or fractional
        /// amounts pass through as given.
        /// </summary>
        [JsonProperty]
        public double RollCost { get; set; }

        [JsonProperty]
        public double CutCost { get; set; }

        [JsonProperty]
        public double PadCost { get; set; }

        [JsonProperty]
        public double ContractLabor { get; set; }

        [JsonProperty]
        public double RetailLabor { get; set; }

        [JsonProperty]
        public double FreightFactor { get; set; }

        [JsonProperty]
        public double SpecialRollCost { get; set; }

        [JsonProperty]
        public double SpecialCutCost { get; set; }

        [JsonProperty]
        public double PurchaseRebate { get; set; }

        [JsonProperty]
        public double AdvertisingRebate { get; set; }

        [JsonProperty]
        public string StyleType { get; set; }

        [JsonProperty]
        public string SampleType { get; set; }

        [JsonProperty]
        public string FiberType { get; set; }

        [JsonProperty]
        public string AdhesiveType { get; set; }

        [JsonProperty]
        public string SeamSealer { get; set; }

        [JsonProperty]
        public string Quality { get; set; }

        [JsonProperty]
        public string Warranty { get; set; }

        [JsonProperty]
        public string StyleNum { get; set; }

        /// <summary>
        /// Units is a string here, not a number, so whatever text the model holds is carried as is.
        /// </summary>
        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public string SerialNo { get; set; }

        [JsonProperty]
        public string FOBPoint { get; set; }

        [JsonProperty]
        public string PrivStyleNum { get; set; }

        [JsonProperty]
        public string PrivSerialNo { get; set; }

        /// <summary>
        /// This date goes through ZenlavoDateConverter, as does EffectiveDate. The two DateTime?
        /// audit fields do not, so the product's dates appear in two JSON forms.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date InActiveDate { get; set; }

        [JsonProperty]
        public string Collection { get; set; }

        /// <summary>
        /// RollLength, RollWidth, PileHeight and Weight are doubles, while ItemLength and ItemWidth
        /// further down are strings. JSON for them must match those types for Json.NET to read
        /// them.
        /// </summary>
        [JsonProperty]
        public double RollLength { get; set; }

        [JsonProperty]
        public double RollWidth { get; set; }

        [JsonProperty]
        public string Backing { get; set; }

        [JsonProperty]
        public double PileHeight { get; set; }

        [JsonProperty]
        public double Weight { get; set; }

        [JsonProperty]
        public string ToxicityNum { get; set; }

        /// <summary>
        /// Held as text, so values with units or other characters attached survive unchanged,
        /// unlike the double-typed roll sizes above.
        /// </summary>
        [JsonProperty]
        public string ItemLength { get; set; }

        [JsonProperty]
        public string ItemWidth { get; set; }

        [JsonProperty]
        public string FHANum { get; set; }

        [JsonProperty]
        public double MSRP { get; set; }

        [JsonProperty]
        public string UserField { get; set; }

        [JsonProperty]
        public string SenderID { get; set; }

        [JsonProperty]
        public string AcctNum { get; set; }

        /// <summary>
        /// MergeFlag is the only bool property, and it is written as a JSON true or false.
        /// </summary>
        [JsonProperty]
        public bool MergeFlag { get; set; }

        /// <summary>
        /// Without this converter, EffectiveDate would no longer share InActiveDate's JSON form,
        /// though GenerateModel would still copy it unchanged.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date EffectiveDate { get; set; }

        [JsonProperty]
        public double UnitsinCarton { get; set; }

        [JsonProperty]
        public string CartonUOM { get; set; }

        [JsonProperty]
        public string Xtra { get; set; }

        /// <summary>
        /// InsertDateTime is a plain DateTime? with no converter, so it is serialized the same way
        /// as the audit times below.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertDateTime { get; set; }

        /// <summary>
        /// DLFileName is a free-form string with no checks here; an omitted value arrives as empty.
        /// </summary>
        [JsonProperty]
        public string DLFileName { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// SeqNum picks the record to update. If Get returns null, a new BTRProducts is made. The
        /// returned object then has all properties overwritten, including the InsertedBy,
        /// LastChangedBy and time fields, so values from the JSON, or defaults for any it omitted,
        /// replace what the object held before.
        /// </summary>
        public Zenlavo.Model.Common.BTRProducts GenerateModel()
        {
            Zenlavo.Model.Common.BTRProducts btrproducts = Zenlavo.Model.Common.BTRProducts.Get(this.SeqNum);
            if (btrproducts == null)
            {
                btrproducts = new Zenlavo.Model.Common.BTRProducts();
            }

            // SeqNum is also written back, which matters when the object was just created and so
            // has not yet taken the lookup key.
            btrproducts.SeqNum = this.SeqNum;
            btrproducts.PrCode = this.PrCode;
            btrproducts.Manufacturer = this.Manufacturer;
            btrproducts.Supplier = this.Supplier;
            btrproducts.PrivLabelCo = this.PrivLabelCo;
            btrproducts.Supplier_Style = this.Supplier_Style;
            btrproducts.Private_Style = this.Private_Style;
            btrproducts.FiberManf = this.FiberManf;
            btrproducts.RollCost = this.RollCost;
            btrproducts.CutCost = this.CutCost;
            btrproducts.PadCost = this.PadCost;
            btrproducts.ContractLabor = this.ContractLabor;
            btrproducts.RetailLabor = this.RetailLabor;
            btrproducts.FreightFactor = this.FreightFactor;
            btrproducts.SpecialRollCost = this.SpecialRollCost;
            btrproducts.SpecialCutCost = this.SpecialCutCost;
            btrproducts.PurchaseRebate = this.PurchaseRebate;
            btrproducts.AdvertisingRebate = this.AdvertisingRebate;
            btrproducts.StyleType = this.StyleType;
            btrproducts.SampleType = this.SampleType;
            btrproducts.FiberType = this.FiberType;
            btrproducts.AdhesiveType = this.AdhesiveType;
            btrproducts.SeamSealer = this.SeamSealer;
            btrproducts.Quality = this.Quality;
            btrproducts.Warranty = this.Warranty;
            btrproducts.StyleNum = this.StyleNum;
            btrproducts.Units = this.Units;
            btrproducts.SerialNo = this.SerialNo;
            btrproducts.FOBPoint = this.FOBPoint;
            btrproducts.PrivStyleNum = this.PrivStyleNum;
            btrproducts.PrivSerialNo = this.PrivSerialNo;
            // Dates are passed over as the same Date values held here, with no conversion in this
            // method; the converter only acts during JSON reading and writing.
            btrproducts.InActiveDate = this.InActiveDate;
            btrproducts.Collection = this.Collection;
            btrproducts.RollLength = this.RollLength;
            btrproducts.RollWidth = this.RollWidth;
            btrproducts.Backing = this.Backing;
            btrproducts.PileHeight = this.PileHeight;
            btrproducts.Weight = this.Weight;
            btrproducts.ToxicityNum = this.ToxicityNum;
            btrproducts.ItemLength = this.ItemLength;
            btrproducts.ItemWidth = this.ItemWidth;
            btrproducts.FHANum = this.FHANum;
            btrproducts.MSRP = this.MSRP;
            btrproducts.UserField = this.UserField;
            btrproducts.SenderID = this.SenderID;
            btrproducts.AcctNum = this.AcctNum;
            // A false MergeFlag from omitted JSON overwrites a true value on the looked-up record.
            btrproducts.MergeFlag = this.MergeFlag;
            btrproducts.EffectiveDate = this.EffectiveDate;
            btrproducts.UnitsinCarton = this.UnitsinCarton;
            btrproducts.CartonUOM = this.CartonUOM;
            btrproducts.Xtra = this.Xtra;
            btrproducts.InsertDateTime = this.InsertDateTime;
            btrproducts.DLFileName = this.DLFileName;
            btrproducts.InsertedBy = this.InsertedBy;
            btrproducts.InsertedDateTime = this.InsertedDateTime;
            btrproducts.LastChangedBy = this.LastChangedBy;
            btrproducts.LastChangedDateTime = this.LastChangedDateTime;

            return btrproducts;
        }

        public override string ToString()
        {
            return "BTRProductsJsonModel";
        }

        /// <summary>
        /// Only SeqNum counts. For example, two instances with SeqNum 12 but different PrCode or
        /// MSRP are equal, and two default instances, both at SeqNum 0, are equal too.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is BTRProductsJsonModel &&
                ((BTRProductsJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hashing SeqNum alone matches Equals, so equal instances land in the same bucket of a
        /// Dictionary or HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Produces a new list every call. Null input gives an empty list, and each element, null
        /// or not, gives one entry at the same position.
        /// </summary>
        public static List<BTRProductsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BTRProducts> models)
        {
            List<BTRProductsJsonModel> jsonModels = new List<BTRProductsJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BTRProducts model in models)
                {
                    jsonModels.Add(new BTRProductsJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
