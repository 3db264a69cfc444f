using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Transfer object for one colour price line from a price catalogue. Codes are exposed as enums
    /// here and stored as codes on the EC_832ColorCost record.
    /// </summary>
    [JsonObject]
    public class EC_832ColorCostJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json can call this private constructor. The enums default to Unknown, and the
        /// dates and audit dates default to null.
        /// </summary>
        [JsonConstructor]
        private EC_832ColorCostJsonModel()
        {
            #region "[CLS][CON][PRIV]"

            SeqNum = 0;
            ProductSeqNum = 0;
            ColorSeqNum = 0;
            // Unknown is both the default here and the fallback passed to the enum converter on
            // PriceCodeType.
            PriceCodeType = ElementId236.Unknown;
            UnitPrice = 0.0f;
            // Quantity is kept as a string and is copied without any parsing in either direction.
            Quantity = "";
            UOMType = fcB2BUOMType.Unknown;
            BasisUnitCodeType = fcB2BUOMType.Unknown;
            PromoStartDate = null;
            PromoEndDate = null;
            ConditionalVal = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            #endregion
        }

        /// <summary>
        ///		This constructor copies an instance of <see cref="EC_832ColorCost"/> to
        ///		a new instance of <see cref="EC_832ColorCostJsonModel"/> using similar
        ///		property names.
        /// </summary>
        /// <param name="ec_832colorcost">
        ///		The <see cref="EC_832ColorCost"/> model to copy.
        /// </param>
        public EC_832ColorCostJsonModel(Zenlavo.Model.Common.EC_832ColorCost ec_832colorcost)
            : this()
        {
            // A null source yields defaults, so ToJsonModel produces a default entry for a null
            // list element rather than skipping it.
            if (ec_832colorcost != null)
            {
                #region "[PROP][MTH][RO] Copy Properties"

                SeqNum = ec_832colorcost.SeqNum;
                // The property name differs from the record's own member: ProductSeqNum here maps
                // to ProdSeqNum on the record.
                ProductSeqNum = ec_832colorcost.ProdSeqNum;
                ColorSeqNum = ec_832colorcost.ColorSeqNum;
                // The stored code is converted to an enum by the helper, and GenerateModel
                // converts it back with the same helper. The round trip keeps the value only if
                // the helper maps both ways for that code.
                PriceCodeType = ElementId236Helper.Get(ec_832colorcost.PriceCode);
                UnitPrice = ec_832colorcost.UnitPrice;
                Quantity = ec_832colorcost.Quantity;
                // UOM and the basis unit code share one enum type and one helper.
                UOMType = fcB2BUOMHelper.Get(ec_832colorcost.UOM);
                BasisUnitCodeType = fcB2BUOMHelper.Get(ec_832colorcost.BasisUnitCode);
                PromoStartDate = ec_832colorcost.PromoStartDate;
                PromoEndDate = ec_832colorcost.PromoEndDate;
                ConditionalVal = ec_832colorcost.ConditionalVal;
                InsertedBy = ec_832colorcost.InsertedBy;
                InsertedDateTime = ec_832colorcost.InsertedDateTime;
                LastChangedBy = ec_832colorcost.LastChangedBy;
                LastChangedDateTime = ec_832colorcost.LastChangedDateTime;
                #endregion

            }
        }

        #region "[PROP][MTH][RO] Properties and Methods"
        #region Properties
		/// <summary>
		/// SeqNum is the key used for lookup in GenerateModel and for equality.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }
		[JsonProperty]
		public int ProductSeqNum { get; set; }
		[JsonProperty]
		public int ColorSeqNum { get; set; }
		/// <summary>
		/// The enum converter is given Unknown as its fallback value.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ElementId236.Unknown)]
		public ElementId236 PriceCodeType { get; set; }
		[JsonProperty]
		public float UnitPrice { get; set; }
		[JsonProperty]
		public string Quantity { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType UOMType { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType BasisUnitCodeType { get; set; }
		/// <summary>
		/// The promotion dates use the custom Date type, written and read through
		/// ZenlavoDateConverter rather than as DateTime values.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PromoStartDate { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PromoEndDate { get; set; }
		[JsonProperty]
		public string ConditionalVal { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
        #endregion

        /// <summary>
        ///		This method copies an instance of this
        ///		to a new instance of the <see cref="EC_832ColorCost"/>
        ///		model using similar property names.
        /// </summary>
        /// <returns>
        ///		Returns a new instance of the <see cref="EC_832ColorCost"/>
        ///		model with the same values in it as this.
        /// </returns>
        public EC_832ColorCost GenerateModel()
        {
            // The stored record with this SeqNum is reused and overwritten. A new record is used
            // only when the lookup returns null.
            EC_832ColorCost ec_832colorcost = Zenlavo.Model.Common.EC_832ColorCost.Get(SeqNum);
            if (ec_832colorcost == null) ec_832colorcost = new Zenlavo.Model.Common.EC_832ColorCost();
            ec_832colorcost.SeqNum = SeqNum;
            ec_832colorcost.ProdSeqNum = ProductSeqNum;
            ec_832colorcost.ColorSeqNum = ColorSeqNum;
            // The enums are turned back into stored codes. An Unknown value is passed to the same
            // helpers as any other value.
            ec_832colorcost.PriceCode = ElementId236Helper.Get(PriceCodeType);
            ec_832colorcost.UnitPrice = UnitPrice;
            ec_832colorcost.Quantity = Quantity;
            ec_832colorcost.UOM = fcB2BUOMHelper.Get(UOMType);
            ec_832colorcost.BasisUnitCode = fcB2BUOMHelper.Get(BasisUnitCodeType);
            ec_832colorcost.PromoStartDate = PromoStartDate;
            ec_832colorcost.PromoEndDate = PromoEndDate;
            ec_832colorcost.ConditionalVal = ConditionalVal;
            // The audit fields come from this object, so the JSON must carry them to keep the
            // stored values.
            ec_832colorcost.InsertedBy = InsertedBy;
            ec_832colorcost.InsertedDateTime = InsertedDateTime;
            ec_832colorcost.LastChangedBy = LastChangedBy;
            ec_832colorcost.LastChangedDateTime = LastChangedDateTime;
            return ec_832colorcost;
        }

        /// <summary>
        ///		This method returns a readable textual representation
        ///		of this.
        /// </summary>
        /// <returns>
        ///		Returns a human readable textual representation of this.
        /// </returns>
        public override string ToString()
        {
            // The text is constant.
            return "EC_832ColorCostJsonModel";
        }

        /// <summary>
        ///		This method checks if a given object represents the same
        ///		instance of <see cref="EC_832ColorCostJsonModel"/> as this instance.
        /// </summary>
        /// <param name="obj">
        ///		The object to compare to.
        /// </param>
        /// <returns>
        ///		Returns true if the object represents the same instance of
        ///		<see cref="EC_832ColorCostJsonModel"/> as this instance, otherwise
        ///		returns false.
        /// </returns>
        public override bool Equals(Object obj)
        {
            // Identity is by SeqNum only. Unsaved price lines, which all have SeqNum 0, compare
            // equal.
            return (obj != null
                && (obj is EC_832ColorCostJsonModel)
                && (((EC_832ColorCostJsonModel) obj).SeqNum == SeqNum));
        }

        /// <summary>
        ///		This method return the hash code for this
        ///		<see cref="EC_832ColorCostJsonModel"/> instance which is the same
        ///		as the database hash code for the instance.
        /// </summary>
        /// <returns>
        ///		Returns the database hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses the same key as Equals.
            return SeqNum.GetHashCode();
        }
        #endregion

        #region "[CLS][SHRD] Shared Methods"

        /// <summary>
        ///		Converts a list of models to a list of JSON model objects.
        /// </summary>
        /// <param name="models">
        ///		The model objects to convert.
        /// </param>
        /// <returns>
        ///		Returns a list of JSON model objects.
        /// </returns>
        public static List<EC_832ColorCostJsonModel> ToJsonModel(List<EC_832ColorCost> models)
        {
            // A fresh list is always returned, and a null input gives an empty list rather than
            // null.
            List<EC_832ColorCostJsonModel> list = new List<EC_832ColorCostJsonModel>();
            if (models != null)
            {
                // The output keeps the input order, one entry per input element.
                foreach (EC_832ColorCost model in models)
                {
                    list.Add(new EC_832ColorCostJsonModel(model));
                }
            }
            return list;
        }

        #endregion
    }
}
