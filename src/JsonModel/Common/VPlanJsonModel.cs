/*
 * Maps the VPlan model to and from a JSON shape for Newtonsoft.Json. The public constructor and
 * ToJsonModel copy models out. Deserialization builds an instance through the private constructor,
 * and GenerateModel writes it back onto the model that VPlan.Get returns for PlanID, or onto a new
 * one. PlanID is the sole identity for the lookup, Equals and GetHashCode. BlueprintDate is the
 * one member with its own converter attribute.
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
    //VPlanJsonModel
    [JsonObject]
    public class VPlanJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this private constructor because of [JsonConstructor]. The values
        /// set here are what any member left out of the incoming JSON keeps: "" for text, 0 for
        /// counts and quantities, false for the seam flags and null for the dates.
        /// </summary>
        [JsonConstructor]
        private VPlanJsonModel()
        {
            this.PlanID = 0;
            this.ProjectID = 0;
            this.PlanName = "";
            this.Units = 0;
            this.Note = "";
            this.InternalNote = "";
            this.ExternalNote = "";
            // BlueprintDate is of type Date, not DateTime, and defaults to null. It is read and
            // written through ZenlavoDateConverter, not through the DateTime handling the audit
            // stamps use.
            this.BlueprintDate = null;
            this.FloorPlanFile = "";
            this.UnusedString = "";
            this.CptMaxTSeam = false;
            this.BrbrMaxTSeam = false;
            this.SVMaxTSeam = false;
            this.OrderQty50 = 0;
            this.OrderQty100 = 0;
            this.OrderQty150 = 0;
            this.OrderQty200 = 0;
            this.OrderQty300 = 0;
            this.OrderQtyOver300 = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Starts from the defaults, so a null plan yields an all-default instance. A non-null plan
        /// overwrites each member, including with null where the plan holds null.
        /// </summary>
        public VPlanJsonModel(VPlan vplan)
            : this()
        {
            if (vplan != null)
            {
                this.PlanID = vplan.PlanID;
                this.ProjectID = vplan.ProjectID;
                this.PlanName = vplan.PlanName;
                this.Units = vplan.Units;
                this.Note = vplan.Note;
                this.InternalNote = vplan.InternalNote;
                this.ExternalNote = vplan.ExternalNote;
                this.BlueprintDate = vplan.BlueprintDate;
                this.FloorPlanFile = vplan.FloorPlanFile;
                this.UnusedString = vplan.UnusedString;
                this.CptMaxTSeam = vplan.CptMaxTSeam;
                this.BrbrMaxTSeam = vplan.BrbrMaxTSeam;
                this.SVMaxTSeam = vplan.SVMaxTSeam;
                this.OrderQty50 = vplan.OrderQty50;
                this.OrderQty100 = vplan.OrderQty100;
                this.OrderQty150 = vplan.OrderQty150;
                this.OrderQty200 = vplan.OrderQty200;
                this.OrderQty300 = vplan.OrderQty300;
                this.OrderQtyOver300 = vplan.OrderQtyOver300;
                this.InsertedBy = vplan.InsertedBy;
                this.InsertedDateTime = vplan.InsertedDateTime;
                this.LastChangedBy = vplan.LastChangedBy;
                this.LastChangedDateTime = vplan.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int PlanID { get; set; }

        [JsonProperty]
        public int ProjectID { get; set; }

        [JsonProperty]
        public string PlanName { get; set; }

        [JsonProperty]
        public int Units { get; set; }

        [JsonProperty]
        public string Note { get; set; }

        [JsonProperty]
        public string InternalNote { get; set; }

        [JsonProperty]
        public string ExternalNote { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BlueprintDate { get; set; }

        [JsonProperty]
        public string FloorPlanFile { get; set; }

        [JsonProperty]
        public string UnusedString { get; set; }

        [JsonProperty]
        public bool CptMaxTSeam { get; set; }

        [JsonProperty]
        public bool BrbrMaxTSeam { get; set; }

        [JsonProperty]
        public bool SVMaxTSeam { get; set; }

        [JsonProperty]
        public double OrderQty50 { get; set; }

        [JsonProperty]
        public double OrderQty100 { get; set; }

        [JsonProperty]
        public double OrderQty150 { get; set; }

        [JsonProperty]
        public double OrderQty200 { get; set; }

        [JsonProperty]
        public double OrderQty300 { get; set; }

        [JsonProperty]
        public double OrderQtyOver300 { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Loads the plan by PlanID, or creates a new VPlan when Get returns null, then overwrites
        /// every member. A member the JSON left at its default clears the stored value. Example:
        /// PlanID 8 sent without BlueprintDate sets the model's BlueprintDate to null.
        /// </summary>
        public VPlan GenerateModel()
        {
            var model = VPlan.Get(this.PlanID);
            if (model == null)
            {
                model = new VPlan();
            }

            // PlanID is written back, so a newly created plan keeps the key that was looked up.
            model.PlanID = this.PlanID;
            model.ProjectID = this.ProjectID;
            model.PlanName = this.PlanName;
            model.Units = this.Units;
            model.Note = this.Note;
            model.InternalNote = this.InternalNote;
            model.ExternalNote = this.ExternalNote;
            // BlueprintDate is assigned directly, with no conversion between the JSON model and
            // the model.
            model.BlueprintDate = this.BlueprintDate;
            model.FloorPlanFile = this.FloorPlanFile;
            model.UnusedString = this.UnusedString;
            model.CptMaxTSeam = this.CptMaxTSeam;
            model.BrbrMaxTSeam = this.BrbrMaxTSeam;
            model.SVMaxTSeam = this.SVMaxTSeam;
            model.OrderQty50 = this.OrderQty50;
            model.OrderQty100 = this.OrderQty100;
            model.OrderQty150 = this.OrderQty150;
            model.OrderQty200 = this.OrderQty200;
            model.OrderQty300 = this.OrderQty300;
            model.OrderQtyOver300 = this.OrderQtyOver300;
            // The audit fields follow the same rule as everything else, so the JSON's values
            // replace the loaded ones.
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;


            return model;
        }

        /// <summary>
        /// Always the fixed type name, with no plan details.
        /// </summary>
        public override string ToString()
        {
            return "VPlanJsonModel";
        }

        /// <summary>
        /// Only PlanID is compared. Two instances with PlanID 5 and different PlanName or Units are
        /// equal, as are all instances at the default PlanID 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is VPlanJsonModel && ((VPlanJsonModel)obj).PlanID == this.PlanID;
        }

        /// <summary>
        /// Matches Equals by hashing the same PlanID, so hashed collections treat instances with
        /// one PlanID as the same entry.
        /// </summary>
        public override int GetHashCode()
        {
            return this.PlanID.GetHashCode();
        }

        /// <summary>
        /// Builds the list in input order. A null input returns an empty list, not null, and a null
        /// element maps to a default-valued instance.
        /// </summary>
        public static List<VPlanJsonModel> ToJsonModel(List<VPlan> models)
        {
            List<VPlanJsonModel> rt = new List<VPlanJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    rt.Add(new VPlanJsonModel(model));
                }
            }

            return rt;
        }




    }
}
