/*
 * Maps a Stonext model to and from JSON. The public constructor copies every field across, and
 * Json.NET uses the private constructor when reading. GenerateModel writes the values onto the
 * stored Stonext found by SystemRefNum, or onto a new one. SystemRefNum, not SeqNum, is the key
 * for lookup, Equals and GetHashCode.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class StonextJsonModel
    {
        [JsonConstructor]
        private StonextJsonModel()
        {
            // These defaults apply to any property the incoming JSON omits: strings become "",
            // numbers 0 and the audit timestamps null.
            PrCode = "";
            Roll_Item_Num = "";
            SeqNum = 0;
            Group = "";
            Surface = "";
            Dept = "";
            Quality = "";
            SystemRefNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public StonextJsonModel(Model.Common.Stonext stonext)
            : this()
        {
            // A null Stonext yields an instance holding only these defaults, so ToJsonModel turns
            // a null list entry into such an instance.
            if (stonext != null)
            {
                this.PrCode = stonext.PrCode;
                this.Roll_Item_Num = stonext.Roll_Item_Num;
                this.SeqNum = stonext.SeqNum;
                this.Group = stonext.Group;
                this.Surface = stonext.Surface;
                this.Dept = stonext.Dept;
                this.Quality = stonext.Quality;
                this.SystemRefNum = stonext.SystemRefNum;
                this.InsertedBy = stonext.InsertedBy;
                this.InsertedDateTime = stonext.InsertedDateTime;
                this.LastChangedBy = stonext.LastChangedBy;
                this.LastChangedDateTime = stonext.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public string PrCode { get; set; }

        [JsonProperty]
        public string Roll_Item_Num { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Group { get; set; }

        [JsonProperty]
        public string Surface { get; set; }

        [JsonProperty]
        public string Dept { get; set; }

        [JsonProperty]
        public string Quality { get; set; }

        [JsonProperty]
        public int SystemRefNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Every property, audit fields included, is copied back, so the returned model mirrors
        /// this object; when Stonext.Get returns null for SystemRefNum, a new Stonext is filled
        /// instead.
        /// </summary>
        public Model.Common.Stonext GenerateModel()
        {
            Model.Common.Stonext model = Model.Common.Stonext.Get(this.SystemRefNum);
            if (model == null)
            {
                model = new Model.Common.Stonext();
            }

            model.PrCode = this.PrCode;
            model.Roll_Item_Num = this.Roll_Item_Num;
            model.SeqNum = this.SeqNum;
            model.Group = this.Group;
            model.Surface = this.Surface;
            model.Dept = this.Dept;
            model.Quality = this.Quality;
            model.SystemRefNum = this.SystemRefNum;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "StonextJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SystemRefNum is compared, so two instances sharing SeqNum but holding different
            // SystemRefNum values are not equal.
            return obj != null && obj is StonextJsonModel && ((StonextJsonModel)obj).SystemRefNum == this.SystemRefNum;
        }

        public override int GetHashCode()
        {
            return SystemRefNum.GetHashCode();
        }

        /// <summary>
        /// Returns a new list in input order. A null list gives an empty list, and each null entry
        /// becomes a default instance, so [a, null] gives two items.
        /// </summary>
        public static List<StonextJsonModel> ToJsonModel(List<Model.Common.Stonext> models)
        {
            List<StonextJsonModel> jsonModels = new List<StonextJsonModel>();

            if (models != null)
            {
                foreach (Model.Common.Stonext model in models)
                {
                    jsonModels.Add(new StonextJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
