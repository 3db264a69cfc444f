/*
 * Maps a system options control item between its model type and a JSON shape for Newtonsoft
 * serialization. Building from a model, and ToJsonModel for lists, copy every property across.
 * GenerateModel reverses this: it loads the stored model by SeqNum through Get when one exists, or
 * creates a new one, and then overwrites every field. Equals and GetHashCode use SeqNum only, so
 * instances are matched by key rather than content.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Represents a System Options Control Item
    /// </summary>
    [JsonObject]
    public class SystemOptionsControlJsonModel
    {
        /// <summary>
        /// Newtonsoft uses this during deserialization, and properties absent from the JSON keep
        /// these values: strings start empty, flags false and dates null.
        /// </summary>
        [JsonConstructor]
        private SystemOptionsControlJsonModel()
        {
            SeqNum = 0;
            ConfigStore = "";
            ParameterType = "";
            Parameter = "";
            Type = "";
            Protected = false;
            Hidden = false;
            Category = "";
            AppliesTo = "";
            Option = "";
            DataStyle = "";
            DataValues = "";
            // DefaultValue alone among the strings starts as null, so a payload without it leaves
            // null here, and GenerateModel passes that null on to the model.
            DefaultValue = null;
            Dependency = "";
            Module = "";
            AccessCode = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            KeyWordSearch = "";
            APIExpose = false;
            APIName = "";
        }

        public SystemOptionsControlJsonModel(Zenlavo.Model.Common.SystemOptionsControl systemoptionscontrol) : this()
        {
            // With a null model the constructor still returns an object holding the defaults set
            // above.
            if (systemoptionscontrol != null)
            {
                SeqNum = systemoptionscontrol.SeqNum;
                ConfigStore = systemoptionscontrol.ConfigStore;
                ParameterType = systemoptionscontrol.ParameterType;
                Parameter = systemoptionscontrol.Parameter;
                Type = systemoptionscontrol.Type;
                Protected = systemoptionscontrol.Protected;
                Hidden = systemoptionscontrol.Hidden;
                Category = systemoptionscontrol.Category;
                AppliesTo = systemoptionscontrol.AppliesTo;
                Option = systemoptionscontrol.Option;
                DataStyle = systemoptionscontrol.DataStyle;
                DataValues = systemoptionscontrol.DataValues;
                DefaultValue = systemoptionscontrol.DefaultValue;
                Dependency = systemoptionscontrol.Dependency;
                Module = systemoptionscontrol.Module;
                AccessCode = systemoptionscontrol.AccessCode;
                InsertedBy = systemoptionscontrol.InsertedBy;
                InsertedDateTime = systemoptionscontrol.InsertedDateTime;
                LastChangedBy = systemoptionscontrol.LastChangedBy;
                LastChangedDateTime = systemoptionscontrol.LastChangedDateTime;
                KeyWordSearch = systemoptionscontrol.KeyWordSearch;
                APIExpose = systemoptionscontrol.APIExpose;
                APIName = systemoptionscontrol.APIName;
            }
        }

        /// <summary>
        /// Key used by GenerateModel to look up the stored item and by Equals and GetHashCode for
        /// identity.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// When the config store is API identifies the client_id
        /// </summary>
        [JsonProperty]
        public String ConfigStore { get; set; }
        [JsonProperty]
        public String ParameterType { get; set; }
        [JsonProperty]
        public String Parameter { get; set; }
        [JsonProperty]
        public String Type { get; set; }
        [JsonProperty]
        public bool Protected { get; set; }
        [JsonProperty]
        public bool Hidden { get; set; }
        [JsonProperty]
        public String Category { get; set; }
        [JsonProperty]
        public String AppliesTo { get; set; }
        [JsonProperty]
        public String Option { get; set; }
        [JsonProperty]
        public String DataStyle { get; set; }
        [JsonProperty]
        public String DataValues { get; set; }
        [JsonProperty]
        public String DefaultValue { get; set; }
        [JsonProperty]
        public String Dependency { get; set; }
        [JsonProperty]
        public String Module { get; set; }
        [JsonProperty]
        public bool AccessCode { get; set; }
        /// <summary>
        /// User name of the person who inserted this record
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }
        /// <summary>
        /// Date and Time the record was inserted
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// User name of the person who last edited this record
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }
        /// <summary>
        /// Date and Time the record was last changed (could be inserted datetime)
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public String KeyWordSearch { get; set; }
        [JsonProperty]
        public bool APIExpose { get; set; }
        [JsonProperty]
        public String APIName { get; set; }

        /// <summary>
        /// Generates a Model for this Json Model
        /// </summary>
        public Zenlavo.Model.Common.SystemOptionsControl GenerateModel()
        {
            // Looking up by SeqNum first means an item Get finds is updated rather than
            // duplicated. If Get returns null, a new model is created and receives the same SeqNum
            // below.
            Zenlavo.Model.Common.SystemOptionsControl model = Zenlavo.Model.Common.SystemOptionsControl.Get(this.SeqNum);
            if (model == null)
            {
                 model = new Zenlavo.Model.Common.SystemOptionsControl();
            }
            // All properties are copied unconditionally, so partial JSON overwrites stored values:
            // a payload that omits Hidden sets model.Hidden to false, and one that omits
            // DefaultValue sets it to null.
            model.SeqNum = SeqNum;
            model.ConfigStore = ConfigStore;
            model.ParameterType = ParameterType;
            model.Parameter = Parameter;
            model.Type = Type;
            model.Protected = Protected;
            model.Hidden = Hidden;
            model.Category = Category;
            model.AppliesTo = AppliesTo;
            model.Option = Option;
            model.DataStyle = DataStyle;
            model.DataValues = DataValues;
            model.DefaultValue = DefaultValue;
            model.Dependency = Dependency;
            model.Module = Module;
            model.AccessCode = AccessCode;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.KeyWordSearch = KeyWordSearch;
            model.APIExpose = APIExpose;
            model.APIName = APIName;

            return model;
        }

        /// <summary>
        /// Returns the fixed type name rather than any field values, so output shows the type but
        /// not which item.
        /// </summary>
        public override string ToString()
        {
            return "SystemOptionsControlJsonModel";
        }

        /// <summary>
        /// Items with the same SeqNum are equal whatever their other fields hold, and GetHashCode
        /// below hashes the same key so dictionaries and sets stay consistent with this check.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                 && obj is SystemOptionsControlJsonModel
                 && (((SystemOptionsControlJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a list of Models into a list of Json Models
        /// </summary>
        public static List<SystemOptionsControlJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SystemOptionsControl> models)
        {
            // Never returns null: a null list gives an empty list, and a null element becomes a
            // default-valued entry through the constructor's null check.
            List<SystemOptionsControlJsonModel> jsonModels = new List<SystemOptionsControlJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.SystemOptionsControl m in models)
                {
                    jsonModels.Add(new SystemOptionsControlJsonModel(m));
                }
            }
            return jsonModels;
        }
    }
}
