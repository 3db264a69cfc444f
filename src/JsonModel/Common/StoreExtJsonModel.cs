/*
 * Maps a StoreExt model to and from JSON through a field-for-field copy in both directions. The
 * public constructor reads a StoreExt, and Json.NET fills an instance through the private
 * constructor. GenerateModel writes the values onto the StoreExt stored under SeqNum, or onto a
 * new one. SeqNum is also the only key for Equals and GetHashCode.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class StoreExtJsonModel
    {
        [JsonConstructor]
        private StoreExtJsonModel()
        {
            SeqNum = 0;
            // InString starts null rather than "", unlike the string audit fields, so JSON without
            // InString passes null on to GenerateModel.
            InString = null;
            InStore = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public StoreExtJsonModel(Model.Common.StoreExt storeext)
            : this()
        {
            // A null StoreExt leaves the defaults, giving SeqNum 0 and InString null.
            if (storeext != null)
            {
                this.SeqNum = storeext.SeqNum;
                this.InString = storeext.InString;
                this.InStore = storeext.InStore;
                this.InsertedBy = storeext.InsertedBy;
                this.InsertedDateTime = storeext.InsertedDateTime;
                this.LastChangedBy = storeext.LastChangedBy;
                this.LastChangedDateTime = storeext.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string InString { get; set; }

        [JsonProperty]
        public int InStore { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// StoreExt.Get is keyed by SeqNum, and a new StoreExt is created only when it returns
        /// null; all seven properties then overwrite whatever the model held.
        /// </summary>
        public Model.Common.StoreExt GenerateModel()
        {
            Model.Common.StoreExt model = Model.Common.StoreExt.Get(this.SeqNum);
            if (model == null)
            {
                model = new Model.Common.StoreExt();
            }

            model.SeqNum = this.SeqNum;
            model.InString = this.InString;
            model.InStore = this.InStore;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "StoreExtJsonModel";
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is StoreExtJsonModel && ((StoreExtJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list returns an empty list; null entries become default instances rather than
        /// being skipped, and order is kept.
        /// </summary>
        public static List<StoreExtJsonModel> ToJsonModel(List<Model.Common.StoreExt> models)
        {
            List<StoreExtJsonModel> jsonModels = new List<StoreExtJsonModel>();

            if (models != null)
            {
                foreach (Model.Common.StoreExt model in models)
                {
                    jsonModels.Add(new StoreExtJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
