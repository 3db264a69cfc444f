/*
 * Carries VOptionTakeoff data to and from JSON through Newtonsoft.Json. The public constructor and
 * ToJsonModel flatten models into this shape. After deserialization through the private
 * constructor, GenerateModel maps an instance back by loading a model with VOptionTakeoff.Get by
 * ItemID and then overwriting all of its properties. ItemID is the only key used: it drives the
 * lookup, Equals and GetHashCode, while TakeoffID and StandardOptionSpecID are copied as ordinary
 * data.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    //VOptionTakeoffJsonModel
    [JsonObject]
    public class VOptionTakeoffJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this private constructor because of [JsonConstructor]. Its defaults
        /// decide what an omitted member becomes: "" for strings, 0 for numbers, false for
        /// OptionGroup and null for both timestamps.
        /// </summary>
        [JsonConstructor]
        private VOptionTakeoffJsonModel()
        {
            this.ItemID = 0;
            this.ProjectID = 0;
            this.PlanID = 0;
            this.Option = "";
            this.Item = "";
            this.StandardOptionCategoryID = 0;
            this.StandardOptionCategory = "";
            this.Measure = "";
            this.Size = 0;
            this.Sort = 0;
            this.UnusedString = "";
            this.StandardPriceMaterial = 0;
            this.StandardPriceLabor = 0;
            this.StandardDeductMaterial = 0;
            this.StandardDeductLabor = 0;
            this.TakeoffID = 0;
            this.StandardOptionSpecID = 0;
            this.OptionType = "";
            this.OptionGroup = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Begins from the private constructor's defaults, so passing null leaves them untouched.
        /// Otherwise every member takes the source value as is, so a null string on the model stays
        /// null here instead of becoming "".
        /// </summary>
        public VOptionTakeoffJsonModel(VOptionTakeoff voptiontakeoff)
            : this()
        {
            if (voptiontakeoff != null)
            {
                this.ItemID = voptiontakeoff.ItemID;
                this.ProjectID = voptiontakeoff.ProjectID;
                this.PlanID = voptiontakeoff.PlanID;
                this.Option = voptiontakeoff.Option;
                this.Item = voptiontakeoff.Item;
                this.StandardOptionCategoryID = voptiontakeoff.StandardOptionCategoryID;
                this.StandardOptionCategory = voptiontakeoff.StandardOptionCategory;
                this.Measure = voptiontakeoff.Measure;
                this.Size = voptiontakeoff.Size;
                this.Sort = voptiontakeoff.Sort;
                this.UnusedString = voptiontakeoff.UnusedString;
                this.StandardPriceMaterial = voptiontakeoff.StandardPriceMaterial;
                this.StandardPriceLabor = voptiontakeoff.StandardPriceLabor;
                this.StandardDeductMaterial = voptiontakeoff.StandardDeductMaterial;
                this.StandardDeductLabor = voptiontakeoff.StandardDeductLabor;
                this.TakeoffID = voptiontakeoff.TakeoffID;
                this.StandardOptionSpecID = voptiontakeoff.StandardOptionSpecID;
                this.OptionType = voptiontakeoff.OptionType;
                this.OptionGroup = voptiontakeoff.OptionGroup;
                this.InsertedBy = voptiontakeoff.InsertedBy;
                this.InsertedDateTime = voptiontakeoff.InsertedDateTime;
                this.LastChangedBy = voptiontakeoff.LastChangedBy;
                this.LastChangedDateTime = voptiontakeoff.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int ItemID { get; set; }

        [JsonProperty]
        public int ProjectID { get; set; }

        [JsonProperty]
        public int PlanID { get; set; }

        [JsonProperty]
        public string Option { get; set; }

        [JsonProperty]
        public string Item { get; set; }

        [JsonProperty]
        public int StandardOptionCategoryID { get; set; }

        [JsonProperty]
        public string StandardOptionCategory { get; set; }

        [JsonProperty]
        public string Measure { get; set; }

        [JsonProperty]
        public double Size { get; set; }

        [JsonProperty]
        public int Sort { get; set; }

        [JsonProperty]
        public string UnusedString { get; set; }

        [JsonProperty]
        public double StandardPriceMaterial { get; set; }

        [JsonProperty]
        public double StandardPriceLabor { get; set; }

        [JsonProperty]
        public double StandardDeductMaterial { get; set; }

        [JsonProperty]
        public double StandardDeductLabor { get; set; }

        [JsonProperty]
        public int TakeoffID { get; set; }

        [JsonProperty]
        public int StandardOptionSpecID { get; set; }

        [JsonProperty]
        public string OptionType { get; set; }

        [JsonProperty]
        public bool OptionGroup { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Fetches the model whose ItemID matches and falls back to a new VOptionTakeoff when Get
        /// returns null. It then assigns all members from this instance, so any member the JSON
        /// omitted clears the loaded value to its default. Example: ItemID 15 sent without Measure
        /// gives the model for 15 with Measure "".
        /// </summary>
        public VOptionTakeoff GenerateModel()
        {
            var model = VOptionTakeoff.Get(this.ItemID);
            if (model == null)
            {
                model = new VOptionTakeoff();
            }

            // The key is assigned even on a new model, so it ends up with the ItemID that was
            // looked up.
            model.ItemID = this.ItemID;
            model.ProjectID = this.ProjectID;
            model.PlanID = this.PlanID;
            model.Option = this.Option;
            model.Item = this.Item;
            model.StandardOptionCategoryID = this.StandardOptionCategoryID;
            model.StandardOptionCategory = this.StandardOptionCategory;
            model.Measure = this.Measure;
            model.Size = this.Size;
            model.Sort = this.Sort;
            model.UnusedString = this.UnusedString;
            model.StandardPriceMaterial = this.StandardPriceMaterial;
            model.StandardPriceLabor = this.StandardPriceLabor;
            model.StandardDeductMaterial = this.StandardDeductMaterial;
            model.StandardDeductLabor = this.StandardDeductLabor;
            // TakeoffID is copied as plain data. It plays no part in the lookup above or in
            // Equals.
            model.TakeoffID = this.TakeoffID;
            model.StandardOptionSpecID = this.StandardOptionSpecID;
            model.OptionType = this.OptionType;
            model.OptionGroup = this.OptionGroup;
            // Audit names and timestamps come straight from the JSON instance, so they overwrite
            // what the loaded model held.
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;


            return model;
        }

        /// <summary>
        /// Returns only the type name, with no ItemID or other values.
        /// </summary>
        public override string ToString()
        {
            return "VOptionTakeoffJsonModel";
        }

        /// <summary>
        /// Compares ItemID alone. Two instances with ItemID 3 but different TakeoffID, Size or
        /// prices count as equal, and so do all instances still at the default ItemID 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is VOptionTakeoffJsonModel && ((VOptionTakeoffJsonModel)obj).ItemID == this.ItemID;
        }

        /// <summary>
        /// Uses the same ItemID that Equals checks, so equal instances always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ItemID.GetHashCode();
        }

        /// <summary>
        /// Converts in list order. A null input gives an empty list, and a null element becomes an
        /// instance holding only the defaults.
        /// </summary>
        public static List<VOptionTakeoffJsonModel> ToJsonModel(List<VOptionTakeoff> models)
        {
            List<VOptionTakeoffJsonModel> rt = new List<VOptionTakeoffJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    rt.Add(new VOptionTakeoffJsonModel(model));
                }
            }

            return rt;
        }




    }
}
