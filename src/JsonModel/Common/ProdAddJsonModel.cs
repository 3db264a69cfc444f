/*
 * Maps a ProdAdd record to a flat Json.NET object and back. Most properties keep the model's
 * names, but three are renamed on the wire: PrivStyleNum, PrivSerialNo and PrivCollection appear
 * as PrivStyleNumber, PrivSerialNumber and PrivateCollection, and both directions translate them
 * by hand. The two Date fields go through ZenlavoDateConverter, while the audit timestamps use
 * Json.NET's own DateTime handling. GenerateModel updates the record Get returns for SeqNum, or a
 * new one, and Equals and GetHashCode rest on SeqNum alone.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using Zenlavo.JsonModel.Converters;
    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Types;

    [JsonObject]
    public class ProdAddJsonModel
    {
        /// <summary>
        /// Json.NET uses this private constructor and then sets only the properties present in the
        /// JSON, so everything else keeps these values: empty strings, zero for numbers and bytes,
        /// false for the flags, and null for the Date and DateTime? fields.
        /// </summary>
        [JsonConstructor]
        private ProdAddJsonModel()
        {
            SeqNum = default(int);
            PriceListSeqNum = default(int);
            FOBPoint = "";
            Status = false;
            EntryType = default(byte);
            PrivStyleNumber = "";
            PrivSerialNumber = "";
            // InputDate and CancelDate start as null, so a JSON body without them clears the
            // model's dates when GenerateModel runs.
            InputDate = null;
            CancelDate = null;
            RoundCents = false;
            RoundDollars = false;
            RoundCentsHigh = default(double);
            RoundCentsLow = default(double);
            BuyConversion = default(double);
            SellConversion = default(double);
            BuyUnit = "";
            StockUnit = "";
            SellUnit = "";
            CurrencyFactor = default(int);
            CurrencyDivisor = default(short);
            // RoundDollarsHigh is a string, while RoundCentsHigh and RoundCentsLow are doubles;
            // all three are assigned directly to and from the model.
            RoundDollarsHigh = "";
            Category = default(int);
            Collection = "";
            Species = default(int);
            ShipWeight = default(double);
            ShipWeightUOM = default(int);
            ItemThickness = default(double);
            BuySellOverride = false;
            PrivateCollection = "";
            ThicknessUOM = "";
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        public ProdAddJsonModel(ProdAdd prodadd)
        : this()
        {
            // With a null ProdAdd the object keeps the defaults above, SeqNum 0 included.
            if (prodadd != null)
            {
                SeqNum = prodadd.SeqNum;
                PriceListSeqNum = prodadd.PriceListSeqNum;
                FOBPoint = prodadd.FOBPoint;
                Status = prodadd.Status;
                EntryType = prodadd.EntryType;
                // These three lines are where the model names and the JSON names part; renaming
                // either side means changing this block and the matching lines in GenerateModel.
                PrivStyleNumber = prodadd.PrivStyleNum;
                PrivSerialNumber = prodadd.PrivSerialNo;
                InputDate = prodadd.InputDate;
                CancelDate = prodadd.CancelDate;
                RoundCents = prodadd.RoundCents;
                RoundDollars = prodadd.RoundDollars;
                RoundCentsHigh = prodadd.RoundCentsHigh;
                RoundCentsLow = prodadd.RoundCentsLow;
                BuyConversion = prodadd.BuyConversion;
                SellConversion = prodadd.SellConversion;
                BuyUnit = prodadd.BuyUnit;
                StockUnit = prodadd.StockUnit;
                SellUnit = prodadd.SellUnit;
                // CurrencyFactor is an int and CurrencyDivisor a short; both are copied unchanged,
                // and this class divides nothing by them.
                CurrencyFactor = prodadd.CurrencyFactor;
                CurrencyDivisor = prodadd.CurrencyDivisor;
                RoundDollarsHigh = prodadd.RoundDollarsHigh;
                Category = prodadd.Category;
                Collection = prodadd.Collection;
                Species = prodadd.Species;
                ShipWeight = prodadd.ShipWeight;
                ShipWeightUOM = prodadd.ShipWeightUOM;
                ItemThickness = prodadd.ItemThickness;
                BuySellOverride = prodadd.BuySellOverride;
                PrivateCollection = prodadd.PrivCollection;
                ThicknessUOM = prodadd.ThicknessUOM;
                InsertedBy = prodadd.InsertedBy;
                InsertedDateTime = prodadd.InsertedDateTime;
                LastChangedBy = prodadd.LastChangedBy;
                LastChangedDateTime = prodadd.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        [JsonProperty]
        public string FOBPoint { get; set; }

        [JsonProperty]
        public bool Status { get; set; }

        [JsonProperty]
        public byte EntryType { get; set; }

        [JsonProperty]
        public string PrivStyleNumber { get; set; }

        [JsonProperty]
        public string PrivSerialNumber { get; set; }

        /// <summary>
        /// Date values pass through ZenlavoDateConverter rather than Json.NET's default date
        /// handling, so the wire format of these two fields comes from that converter.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InputDate { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date CancelDate { get; set; }

        [JsonProperty]
        public bool RoundCents { get; set; }

        [JsonProperty]
        public bool RoundDollars { get; set; }

        [JsonProperty]
        public double RoundCentsHigh { get; set; }

        [JsonProperty]
        public double RoundCentsLow { get; set; }

        [JsonProperty]
        public double BuyConversion { get; set; }

        [JsonProperty]
        public double SellConversion { get; set; }

        [JsonProperty]
        public string BuyUnit { get; set; }

        [JsonProperty]
        public string StockUnit { get; set; }

        [JsonProperty]
        public string SellUnit { get; set; }

        [JsonProperty]
        public int CurrencyFactor { get; set; }

        [JsonProperty]
        public short CurrencyDivisor { get; set; }

        [JsonProperty]
        public string RoundDollarsHigh { get; set; }

        [JsonProperty]
        public int Category { get; set; }

        [JsonProperty]
        public string Collection { get; set; }

        [JsonProperty]
        public int Species { get; set; }

        [JsonProperty]
        public double ShipWeight { get; set; }

        [JsonProperty]
        public int ShipWeightUOM { get; set; }

        [JsonProperty]
        public double ItemThickness { get; set; }

        [JsonProperty]
        public bool BuySellOverride { get; set; }

        [JsonProperty]
        public string PrivateCollection { get; set; }

        [JsonProperty]
        public string ThicknessUOM { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public ProdAdd GenerateModel()
        {
            // Get looks for a stored ProdAdd under SeqNum. When it returns null, a new ProdAdd is
            // filled instead and carries whatever SeqNum the JSON gave, or 0 if none.
            ProdAdd model = ProdAdd.Get(SeqNum);
            if (model == null)
            {
                model = new ProdAdd();
            }

            // Every property is written, so a field the client leaves out replaces the stored
            // value with its default; for example, ShipWeight becomes 0 and Collection an empty
            // string.
            model.SeqNum = SeqNum;
            model.PriceListSeqNum = PriceListSeqNum;
            model.FOBPoint = FOBPoint;
            model.Status = Status;
            model.EntryType = EntryType;
            // The wire names are mapped back to the model's shorter names here, mirroring the
            // constructor.
            model.PrivStyleNum = PrivStyleNumber;
            model.PrivSerialNo = PrivSerialNumber;
            model.InputDate = InputDate;
            model.CancelDate = CancelDate;
            model.RoundCents = RoundCents;
            model.RoundDollars = RoundDollars;
            model.RoundCentsHigh = RoundCentsHigh;
            model.RoundCentsLow = RoundCentsLow;
            model.BuyConversion = BuyConversion;
            model.SellConversion = SellConversion;
            model.BuyUnit = BuyUnit;
            model.StockUnit = StockUnit;
            model.SellUnit = SellUnit;
            model.CurrencyFactor = CurrencyFactor;
            model.CurrencyDivisor = CurrencyDivisor;
            model.RoundDollarsHigh = RoundDollarsHigh;
            model.Category = Category;
            model.Collection = Collection;
            model.Species = Species;
            model.ShipWeight = ShipWeight;
            model.ShipWeightUOM = ShipWeightUOM;
            model.ItemThickness = ItemThickness;
            model.BuySellOverride = BuySellOverride;
            model.PrivCollection = PrivateCollection;
            model.ThicknessUOM = ThicknessUOM;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            // Returns the fixed type name rather than any field values, so this text does not tell
            // instances apart.
            return "ProdAddJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum is compared, so two objects for the same record are equal even when
            // their prices or units differ.
            return obj != null && obj is ProdAddJsonModel && ((ProdAddJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same single field Equals uses, so equal objects always share a hash code.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns a new list in input order; a null list gives an empty one, and a null element
        /// becomes an entry holding the defaults.
        /// </summary>
        public static List<ProdAddJsonModel> ToJsonModel(List<ProdAdd> models)
        {
            List<ProdAddJsonModel> jsonModels = new List<ProdAddJsonModel>();
            if (models != null)
            {
                foreach (ProdAdd model in models)
                {
                    jsonModels.Add(new ProdAddJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
