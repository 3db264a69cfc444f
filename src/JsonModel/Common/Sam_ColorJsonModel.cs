/*
 * Converts between the Sam_Color model and a flat object that Newtonsoft.Json serializes, with one
 * property for each field it copies. The public constructor copies a model into this object for
 * output. Newtonsoft builds incoming objects through the private constructor and fills whatever
 * properties the JSON carries. GenerateModel then writes all of them onto the stored model with
 * the same SeqNum, or onto a new one. ToJsonModel maps a whole list, and equality and hashing rest
 * on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Sam_ColorJsonModel
    {
        #region Constructors
        /// <summary>
        /// Newtonsoft calls this constructor when reading JSON, so every property the payload omits
        /// keeps the value set here: string properties become empty strings, counts become zero,
        /// and both audit timestamps become null.
        /// </summary>
        [JsonConstructor]
        private Sam_ColorJsonModel() { 
            SeqNum = 0;
            ProdSeqNum = 0;
            Color = "";
            PrivateColor = "";
            ColorNum = "";
            PrivColorNum = "";
            ColorType = "";
            SKU = "";
            Manf_SKU = "";
            UPC = "";
            ECColorID = "";
            // InActiveDate is the only Zenlavo Date here, and it defaults to null.
            InActiveDate = null;
            PricelistSeqNum = 0;
            Match = 0;
            IsEC = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        /// <summary>
        /// Starts from the defaults above through this(), so a null sam_color yields an object with
        /// SeqNum 0 and empty fields instead of throwing. Otherwise every field is copied across by
        /// plain assignment, with no conversion.
        /// </summary>
        public Sam_ColorJsonModel(Sam_Color sam_color) : this()
        {
            if (sam_color != null)
            {
                SeqNum = sam_color.SeqNum;
                ProdSeqNum = sam_color.ProdSeqNum;
                Color = sam_color.Color;
                PrivateColor = sam_color.PrivateColor;
                ColorNum = sam_color.ColorNum;
                PrivColorNum = sam_color.PrivColorNum;
                ColorType = sam_color.ColorType;
                SKU = sam_color.SKU;
                Manf_SKU = sam_color.Manf_SKU;
                UPC = sam_color.UPC;
                ECColorID = sam_color.ECColorID;
                InActiveDate = sam_color.InActiveDate;
                PricelistSeqNum = sam_color.PricelistSeqNum;
                Match = sam_color.Match;
                IsEC = sam_color.IsEC;
                InsertedBy = sam_color.InsertedBy;
                InsertedDateTime = sam_color.InsertedDateTime;
                LastChangedBy = sam_color.LastChangedBy;
                LastChangedDateTime = sam_color.LastChangedDateTime;
            }
        }
        #endregion
        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ProdSeqNum { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public string PrivateColor { get; set; }

        [JsonProperty]
        public string ColorNum { get; set; }

        [JsonProperty]
        public string PrivColorNum { get; set; }

        [JsonProperty]
        public string ColorType { get; set; }

        [JsonProperty]
        public string SKU { get; set; }

        [JsonProperty]
        public string Manf_SKU { get; set; }

        [JsonProperty]
        public string UPC { get; set; }

        [JsonProperty]
        public string ECColorID { get; set; }

        /// <summary>
        /// ZenlavoDateConverter sets the JSON form of this date in both directions. Replacing or
        /// removing it changes what clients send and receive.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date InActiveDate { get; set; }

        [JsonProperty]
        public int PricelistSeqNum { get; set; }

        [JsonProperty]
        public int Match { get; set; }

        [JsonProperty]
        public int IsEC { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Functions
        /// <summary>
        /// Looks up the stored Sam_Color by SeqNum and falls back to a new one when Get returns
        /// null, so SeqNum must be set first. Every property is then written over the model, the
        /// audit fields included. For example, JSON that omits InsertedBy leaves it as "" from the
        /// private constructor, and that empty string replaces the stored value.
        /// </summary>
        public Sam_Color GenerateModel()
        {
		    Sam_Color model = Sam_Color.Get(SeqNum);
		    if (model == null)
		    {
			    model = new Sam_Color();
		    }
		    model.SeqNum = SeqNum;
		    model.ProdSeqNum = ProdSeqNum;
		    model.Color = Color;
		    model.PrivateColor = PrivateColor;
		    model.ColorNum = ColorNum;
		    model.PrivColorNum = PrivColorNum;
		    model.ColorType = ColorType;
		    model.SKU = SKU;
		    model.Manf_SKU = Manf_SKU;
		    model.UPC = UPC;
		    model.ECColorID = ECColorID;
		    model.InActiveDate = InActiveDate;
		    model.PricelistSeqNum = PricelistSeqNum;
		    model.Match = Match;
		    model.IsEC = IsEC;
		    model.InsertedBy = InsertedBy;
		    model.InsertedDateTime = InsertedDateTime;
		    model.LastChangedBy = LastChangedBy;
		    model.LastChangedDateTime = LastChangedDateTime;
		    return model;
        }

        /// <summary>
        /// Returns the fixed type name only, so no field values appear wherever this string is
        /// printed.
        /// </summary>
        public override string ToString()
        {
            return "Sam_ColorJsonModel";
        }

        /// <summary>
        /// Two objects are equal when both are Sam_ColorJsonModel with the same SeqNum, whatever
        /// their other fields. So two unsaved objects that both hold SeqNum 0 count as equal, and a
        /// HashSet keeps only one of them.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && obj is Sam_ColorJsonModel && ((Sam_ColorJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum only, matching Equals; changing SeqNum after the object is placed in a
        /// hashed collection leaves it under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
        #region Lists
        /// <summary>
        /// A null list gives an empty list, never null, and the output keeps the input order. A
        /// null element still becomes an entry holding the defaults, because the constructor
        /// tolerates null.
        /// </summary>
        public static List<Sam_ColorJsonModel> ToJsonModel(List<Sam_Color> models)
        {
            List<Sam_ColorJsonModel> jsonModels = new List<Sam_ColorJsonModel>();
            if (models != null)
            {
                foreach (Sam_Color model in models)
                {
                    jsonModels.Add(new Sam_ColorJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
