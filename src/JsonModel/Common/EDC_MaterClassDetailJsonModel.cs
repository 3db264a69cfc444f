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
    public class EDC_MaterClassDetailJsonModel
    {
        /// <summary>
        /// Private constructor to set default values on properties
        /// </summary>
        [JsonConstructor]
        private EDC_MaterClassDetailJsonModel()
        {
            // Defaults give deserialized models known values when the JSON leaves a property out.
            SeqNum = 0;
            Class = "";
            ClassDesc = "";
            SClass = "";
            SClassDesc = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Store the EDC_MaterClassDetail into the JSON model
        /// </summary>
        public EDC_MaterClassDetailJsonModel(EDC_MaterClassDetail edc_materclassdetail)
            : this()
        {
            // A null record yields a model holding only the defaults.
            if (edc_materclassdetail != null)
            {
                SeqNum = edc_materclassdetail.SeqNum;
                Class = edc_materclassdetail.Class;
                ClassDesc = edc_materclassdetail.ClassDesc;
                SClass = edc_materclassdetail.SClass;
                SClassDesc = edc_materclassdetail.SClassDesc;
                InsertedBy = edc_materclassdetail.InsertedBy;
                InsertedDateTime = edc_materclassdetail.InsertedDateTime;
                LastChangedBy = edc_materclassdetail.LastChangedBy;
                LastChangedDateTime = edc_materclassdetail.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Class { get; set; }
        [JsonProperty]
        public string ClassDesc { get; set; }
        [JsonProperty]
        public string SClass { get; set; }
        [JsonProperty]
        public string SClassDesc { get; set; }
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
        public EDC_MaterClassDetail GenerateModel()
        {
            // Try to pull the model out of the database and if it does not exist then create a new one.
            EDC_MaterClassDetail outModel = EDC_MaterClassDetail.Get(this.SeqNum);
            // With no stored match for SeqNum, a new record is returned instead of null.
            if (outModel == null)
            {
                outModel = new EDC_MaterClassDetail();
            }

            // All fields, audit stamps included, are overwritten from this model, so omitted JSON
            // properties blank out stored values.
            outModel.SeqNum = SeqNum;
            outModel.Class = Class;
            outModel.ClassDesc = ClassDesc;
            outModel.SClass = SClass;
            outModel.SClassDesc = SClassDesc;
            outModel.InsertedBy = InsertedBy;
            outModel.InsertedDateTime = InsertedDateTime;
            outModel.LastChangedBy = LastChangedBy;
            outModel.LastChangedDateTime = LastChangedDateTime;

            return outModel;
        }

        public override string ToString()
        {
            return "EDC_MaterClassDetailJsonModel";
        }

        /// <summary>
        /// Equal if the primary keys are the same
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only SeqNum counts for equality, so every model whose key is still 0 equals every
            // other.
            return obj != null && obj is EDC_MaterClassDetailJsonModel && ((EDC_MaterClassDetailJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Return the primary key hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes SeqNum only, matching Equals.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of EDC_MaterClassDetail objects to a JSON model
        /// </summary>
        public static List<EDC_MaterClassDetailJsonModel> ToJsonModel(List<EDC_MaterClassDetail> models)
        {
            var jsonModels = new List<EDC_MaterClassDetailJsonModel>();
            // A null list returns an empty list; null elements become default-only models.
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new EDC_MaterClassDetailJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
