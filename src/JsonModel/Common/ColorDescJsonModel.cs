/*
 * Carries a ColorDesc record across JSON in both directions. The public constructor and
 * ToJsonModel copy ColorDesc values into flat serializable properties, and GenerateModel copies
 * them back onto a ColorDesc. Newtonsoft.Json builds incoming instances through the private
 * constructor and then assigns only the properties present in the JSON, so any field missing from
 * the payload keeps the default seeded there. ColorSeqNum serves as the identity throughout:
 * GenerateModel looks up the existing record by it, and Equals and GetHashCode compare only it. To
 * round-trip, a new property has to appear in the defaults, both copy blocks and the property
 * list.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class ColorDescJsonModel
    {
        #region Constructors

        /// <summary>
        /// JsonConstructor tells Newtonsoft.Json to use this constructor even though it is private.
        /// It seeds empty strings, zeros, false and null timestamps, so a property absent from the
        /// JSON reads as one of these rather than null. ShowOnWeb is not set here and keeps its
        /// enum type's default value.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ColorDescJsonModel()
        {
            this.SeqNum = 0;
            this.PrivateColor = "";
            this.ColorDescription = "";
            this.ReOrderLevel = 0.0;
            this.ReOrderQty = 0.0;
            this.ColorSeqNum = 0;
            this.PatternLength = 0.0;
            this.PatternWidth = 0.0;
            this.PatternHorDrop = 0.0;
            this.PatternVerDrop = 0.0;
            this.PatternLengthUnits = "";
            this.PatternWidthUnits = "";
            this.PatternHorDropUnits = "";
            this.PatternVerDropUnits = "";
            this.ECImport = 0;
            this.OldColorSeqNum = 0;
            this.EcColorID = "";
            this.SourcePricelist = 0;
            this.GWPrivColorDesc = false;
            this.DoNotAverage = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.RecoveryFee = 0.0;
            this.BuyConversion = 0.0;
            this.SellConversion = 0.0;
        }

        /// <summary>
        /// Chains to the private constructor first, so a null colordesc yields an instance holding
        /// only the defaults instead of throwing. Otherwise each value is assigned as it stands, so
        /// a null string on the model stays null here rather than becoming "".
        /// </summary>
        public ColorDescJsonModel(Zenlavo.Model.Common.ColorDesc colordesc)
            : this()
        {
            if (colordesc != null)
            {
                this.SeqNum = colordesc.SeqNum;
                this.PrivateColor = colordesc.PrivateColor;
                this.ColorDescription = colordesc.ColorDescription;
                this.ReOrderLevel = colordesc.ReOrderLevel;
                this.ReOrderQty = colordesc.ReOrderQty;
                this.ColorSeqNum = colordesc.ColorSeqNum;
                this.PatternLength = colordesc.PatternLength;
                this.PatternWidth = colordesc.PatternWidth;
                this.PatternHorDrop = colordesc.PatternHorDrop;
                this.PatternVerDrop = colordesc.PatternVerDrop;
                this.PatternLengthUnits = colordesc.PatternLengthUnits;
                this.PatternWidthUnits = colordesc.PatternWidthUnits;
                this.PatternHorDropUnits = colordesc.PatternHorDropUnits;
                this.PatternVerDropUnits = colordesc.PatternVerDropUnits;
                this.ECImport = colordesc.ECImport;
                this.OldColorSeqNum = colordesc.OldColorSeqNum;
                this.EcColorID = colordesc.EcColorID;
                this.SourcePricelist = colordesc.SourcePricelist;
                this.GWPrivColorDesc = colordesc.GWPrivColorDesc;
                this.DoNotAverage = colordesc.DoNotAverage;
                this.InsertedBy = colordesc.InsertedBy;
                this.InsertedDateTime = colordesc.InsertedDateTime;
                this.LastChangedBy = colordesc.LastChangedBy;
                this.LastChangedDateTime = colordesc.LastChangedDateTime;
                this.RecoveryFee = colordesc.RecoveryFee;
                this.BuyConversion = colordesc.BuyConversion;
                this.SellConversion = colordesc.SellConversion;
                this.ShowOnWeb = colordesc.ShowOnWeb;
            }
        }


        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PrivateColor { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string ColorDescription { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double ReOrderLevel { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double ReOrderQty { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int ColorSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double PatternLength { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double PatternWidth { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double PatternHorDrop { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double PatternVerDrop { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PatternLengthUnits { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PatternWidthUnits { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PatternHorDropUnits { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PatternVerDropUnits { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int ECImport { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int OldColorSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string EcColorID { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int SourcePricelist { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool GWPrivColorDesc { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool DoNotAverage { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double RecoveryFee { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double BuyConversion { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double SellConversion { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public int MMWeb { get; set; }

        /// <summary>
        /// Through the JsonConverter attribute, Newtonsoft.Json passes DoNotDisplay to the
        /// ZenlavoEnumConverter constructor. How that value is used on read and write is decided
        /// inside the converter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Zenlavo.Model.Flags.DisplayOnWebsite.DoNotDisplay)]
        public Zenlavo.Model.Flags.DisplayOnWebsite ShowOnWeb { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the ColorDesc that Get finds for ColorSeqNum, or a new ColorDesc when Get
        /// returns null, with every mapped field overwritten from this instance. The audit fields
        /// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime also come from the
        /// payload, so they replace whatever the found record held. The method makes no save call;
        /// the caller receives the object.
        /// </summary>
        public ColorDesc GenerateModel()
        {
            ColorDesc item = ColorDesc.Get(this.ColorSeqNum);
            // An unknown ColorSeqNum still yields a fully populated object, built from scratch.
            if (item == null)
            {
                item = new ColorDesc();
            }
            item.SeqNum = this.SeqNum;
            item.PrivateColor = this.PrivateColor;
            item.ColorDescription = this.ColorDescription;
            item.ReOrderLevel = this.ReOrderLevel;
            item.ReOrderQty = this.ReOrderQty;
            item.ColorSeqNum = this.ColorSeqNum;
            item.PatternLength = this.PatternLength;
            item.PatternWidth = this.PatternWidth;
            item.PatternHorDrop = this.PatternHorDrop;
            item.PatternVerDrop = this.PatternVerDrop;
            item.PatternLengthUnits = this.PatternLengthUnits;
            item.PatternWidthUnits = this.PatternWidthUnits;
            item.PatternHorDropUnits = this.PatternHorDropUnits;
            item.PatternVerDropUnits = this.PatternVerDropUnits;
            item.ECImport = this.ECImport;
            item.OldColorSeqNum = this.OldColorSeqNum;
            item.EcColorID = this.EcColorID;
            item.SourcePricelist = this.SourcePricelist;
            item.GWPrivColorDesc = this.GWPrivColorDesc;
            item.DoNotAverage = this.DoNotAverage;
            item.RecoveryFee = this.RecoveryFee;
            item.BuyConversion = this.BuyConversion;
            item.SellConversion = this.SellConversion;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;
            item.ShowOnWeb = this.ShowOnWeb;

            return item;
        }

        /// <summary>
        /// Returns only the type name with no field values, so log lines built from it cannot tell
        /// instances apart.
        /// </summary>
        public override string ToString()
        {
            return "ColorDescJsonModel";
        }

        /// <summary>
        /// Two models are equal when their ColorSeqNum values match, whatever their other fields
        /// hold. For example, ColorSeqNum 7 with one description equals ColorSeqNum 7 with another,
        /// and default-built instances (ColorSeqNum 0) all equal each other. An object of any other
        /// type, a ColorDesc included, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is ColorDescJsonModel &&
                   ((ColorDescJsonModel)obj).ColorSeqNum == this.ColorSeqNum;
        }
        /// <summary>
        /// Hashes the same single key that Equals compares, so equal instances share a hash. In a
        /// HashSet, a second model with an existing ColorSeqNum is treated as a duplicate.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ColorSeqNum.GetHashCode();
        }

        /// <summary>
        /// Maps each ColorDesc through the public constructor, keeping list order and count. A null
        /// list gives an empty list, and a null element gives a default-filled model rather than an
        /// exception.
        /// </summary>
        public static List<ColorDescJsonModel> ToJsonModel(List<ColorDesc> models)
        {
            List<ColorDescJsonModel> items = new List<ColorDescJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    items.Add(new ColorDescJsonModel(model));
                }
            }
            return items;
        }

        #endregion
    }
}
