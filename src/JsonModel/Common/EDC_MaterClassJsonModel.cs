using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JSON model for use in service calls and other external uses.  Basic C# type conversion will be performed.
    /// </summary>
    [JsonObject]
    public class EDC_MaterClassJsonModel
    {
        /// <summary>
        /// Private constructor to set default values on properties
        /// </summary>
        [JsonConstructor]
        private EDC_MaterClassJsonModel()
        {
            // Defaults make a partial JSON payload deserialize to known values.
            SeqNum = 0;
            Class = "";
            SClass = "";
            ResCom = "";
            PrCode = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Store the EDC_MaterClass into the JSON model
        /// </summary>
        public EDC_MaterClassJsonModel(EDC_MaterClass edc_materclass)
            : this()
        {
            // A null record is accepted and yields a default-only model.
            if (edc_materclass != null)
            {
                SeqNum = edc_materclass.SeqNum;
                Class = edc_materclass.Class;
                SClass = edc_materclass.SClass;
                ResCom = edc_materclass.ResCom;
                PrCode = edc_materclass.PrCode;
                InsertedBy = edc_materclass.InsertedBy;
                InsertedDateTime = edc_materclass.InsertedDateTime;
                LastChangedBy = edc_materclass.LastChangedBy;
                LastChangedDateTime = edc_materclass.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Class { get; set; }
        [JsonProperty]
        public string SClass { get; set; }
        [JsonProperty]
        public string ResCom { get; set; }
        [JsonProperty]
        public string PrCode { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Generate the model based on the current model properties
        /// </summary>
        public EDC_MaterClass GenerateModel()
        {
            // Try to pull the model out of the database and if it does not exist then create a new one.
            EDC_MaterClass outModel = EDC_MaterClass.Get(this.SeqNum);
            // If no record matches SeqNum, a new one is created, so the method never returns null.
            if (outModel == null)
            {
                outModel = new EDC_MaterClass();
            }

            // Every field, audit stamps included, replaces the stored value, even when it is
            // blank.
            outModel.SeqNum = SeqNum;
            outModel.Class = Class;
            outModel.SClass = SClass;
            outModel.ResCom = ResCom;
            outModel.PrCode = PrCode;
            outModel.InsertedBy = InsertedBy;
            outModel.InsertedDateTime = InsertedDateTime;
            outModel.LastChangedBy = LastChangedBy;
            outModel.LastChangedDateTime = LastChangedDateTime;

            return outModel;
        }

        public override string ToString()
        {
            return "EDC_MaterClassJsonModel";
        }

        /// <summary>
        /// Equal if the primary keys are the same
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality is decided by SeqNum alone; unsaved models with key 0 are all equal.
            return obj != null && obj is EDC_MaterClassJsonModel && ((EDC_MaterClassJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Return the primary key hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes SeqNum only, so it agrees with Equals.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of EDC_MaterClass objects to a JSON model
        /// </summary>
        public static List<EDC_MaterClassJsonModel> ToJsonModel(List<EDC_MaterClass> models)
        {
            var jsonModels = new List<EDC_MaterClassJsonModel>();
            // A null list gives an empty list, and null elements give default-only models.
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new EDC_MaterClassJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
