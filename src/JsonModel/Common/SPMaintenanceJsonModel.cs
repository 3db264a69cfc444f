/*
 * Maps one SPMaintenance record to a Json.NET object and back again. The public constructor copies
 * a model's fields into this shape, and ToJsonModel does the same for a whole list. GenerateModel
 * goes the other way: it reloads the stored record by SeqNum when SPMaintenance.Get finds one, and
 * then overwrites every mapped field with the JSON values. The class is opt-in, so only members
 * marked JsonProperty are read or written. Equals and GetHashCode treat SeqNum alone as the
 * object's identity.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0040 // Add accessibility modifiers

    /// <summary>
    /// JSON model class for the SPMaintenance table.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SPMaintenanceJsonModel
    {
        #region Constructors
        /// <summary>
        /// Json.NET calls this private constructor when deserializing, so any property missing from
        /// the incoming JSON keeps the default set here: empty strings, zero numbers and null
        /// timestamps.
        /// </summary>
        [JsonConstructor]
        private SPMaintenanceJsonModel()
        {
            this.SeqNum = 0;
            this.Name = "";
            this.LastVersion = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Create a SPMaintenanceJsonModel from a SPMaintenance.
        /// </summary>
        /// <param name="spmaintenance">SPMaintenance</param>
        public SPMaintenanceJsonModel(SPMaintenance spmaintenance)
            : this()
        {
            // A null source keeps the defaults from the chained constructor, so the result is an
            // object with SeqNum 0 and no exception is thrown.
            if (spmaintenance != null)
            {
                this.SeqNum = spmaintenance.SeqNum;
                this.Name = spmaintenance.Name;
                this.LastVersion = spmaintenance.LastVersion;
                this.InsertedBy = spmaintenance.InsertedBy;
                this.InsertedDateTime = spmaintenance.InsertedDateTime;
                this.LastChangedBy = spmaintenance.LastChangedBy;
                this.LastChangedDateTime = spmaintenance.LastChangedDateTime;
            }

        }
        #endregion




        #region Properties

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public int LastVersion { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region METHODS
        /// <summary>
        /// Convert JSON object to ZENLAVO Model object. 
        /// GenerateModel() should create a new model object if not found.
        /// </summary>
        /// <returns>SPMaintenance</returns>
        public SPMaintenance GenerateModel()
        {

            // SeqNum decides between update and insert. A record found by Get is changed in place;
            // otherwise a new SPMaintenance is filled. The model is only returned here, not
            // stored.
            SPMaintenance model = SPMaintenance.Get(this.SeqNum);
            if (model == null)
            {
                model = new SPMaintenance();
            }

            // Every field is overwritten, including the audit fields, so JSON that left them out
            // resets them on the model to the constructor defaults.
            model.SeqNum = this.SeqNum;
            model.Name = this.Name;
            model.LastVersion = this.LastVersion;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "SPMaintenanceJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two objects with the same SeqNum are equal even when every other field differs. For
            // example, two new objects that both carry SeqNum 0 compare equal.
            return obj != null && obj is SPMaintenanceJsonModel && ((SPMaintenanceJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // This hashes the same key that Equals compares, so equal objects always produce equal
            // hash codes.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of ZENLAVO Model objects to a list of JSON objects.
        /// </summary>
        public static List<SPMaintenanceJsonModel> ToJsonModel(List<SPMaintenance> models)
        {
            List<SPMaintenanceJsonModel> jsonmodels = new List<SPMaintenanceJsonModel>();
            // A null list gives back an empty list, not null. Every item, including a null one,
            // becomes a JSON model, and the order is kept.
            if (models != null)
            {
                foreach (SPMaintenance obj in models)
                {
                    jsonmodels.Add(new SPMaintenanceJsonModel(obj));
                }
            }

            return jsonmodels;
        }
        #endregion
    }
}
