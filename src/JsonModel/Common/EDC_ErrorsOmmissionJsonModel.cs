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
    public class EDC_ErrorsOmmissionJsonModel
    {
        /// <summary>
        /// Private constructor to set default values on properties
        /// </summary>
        [JsonConstructor]
        private EDC_ErrorsOmmissionJsonModel()
        {
            // Defaults make a partial JSON payload deserialize to known values: 0 for keys, empty
            // strings for text, null for Date, Time and audit stamps.
            SeqNum = 0;
            Area = "";
            CustSeqNum = 0;
            ProductSeqNum = 0;
            ColorSeqNum = 0;
            Description = "";
            Date = null;
            Time = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Store the EDC_ErrorsOmmission into the JSON model
        /// </summary>
        public EDC_ErrorsOmmissionJsonModel(EDC_ErrorsOmmission edc_errorsommission)
            : this()
        {
            // A null record is allowed and leaves every property at its default.
            if (edc_errorsommission != null)
            {
                SeqNum = edc_errorsommission.SeqNum;
                Area = edc_errorsommission.Area;
                CustSeqNum = edc_errorsommission.CustSeqNum;
                ProductSeqNum = edc_errorsommission.ProductSeqNum;
                ColorSeqNum = edc_errorsommission.ColorSeqNum;
                Description = edc_errorsommission.Description;
                Date = edc_errorsommission.Date;
                Time = edc_errorsommission.Time;
                InsertedBy = edc_errorsommission.InsertedBy;
                InsertedDateTime = edc_errorsommission.InsertedDateTime;
                LastChangedBy = edc_errorsommission.LastChangedBy;
                LastChangedDateTime = edc_errorsommission.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Area { get; set; }
        [JsonProperty]
        public int CustSeqNum { get; set; }
        [JsonProperty]
        public int ProductSeqNum { get; set; }
        [JsonProperty]
        public int ColorSeqNum { get; set; }
        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date { get; set; }

        /// <summary>
        /// Time uses its own converter, separate from the Date converter, so the two parts of the
        /// report timestamp are read and written independently.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time Time { get; set; }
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
        public EDC_ErrorsOmmission GenerateModel()
        {
            // Try to pull the model out of the database and if it does not exist then create a new one.
            EDC_ErrorsOmmission outModel = EDC_ErrorsOmmission.Get(this.SeqNum);
            // If no stored record matches SeqNum, a new one is created, so the method always
            // returns a record, either the loaded one or a fresh one.
            if (outModel == null)
            {
                outModel = new EDC_ErrorsOmmission();
            }

            // All fields, audit fields included, replace the loaded values, so anything missing
            // from the JSON overwrites stored data with its default.
            outModel.SeqNum = SeqNum;
            outModel.Area = Area;
            outModel.CustSeqNum = CustSeqNum;
            outModel.ProductSeqNum = ProductSeqNum;
            outModel.ColorSeqNum = ColorSeqNum;
            outModel.Description = Description;
            outModel.Date = Date;
            outModel.Time = Time;
            outModel.InsertedBy = InsertedBy;
            outModel.InsertedDateTime = InsertedDateTime;
            outModel.LastChangedBy = LastChangedBy;
            outModel.LastChangedDateTime = LastChangedDateTime;

            return outModel;
        }

        public override string ToString()
        {
            return "EDC_ErrorsOmmissionJsonModel";
        }

        /// <summary>
        /// Equal if the primary keys are the same
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only SeqNum decides equality; unsaved models with key 0 all count as equal.
            return obj != null && obj is EDC_ErrorsOmmissionJsonModel && ((EDC_ErrorsOmmissionJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Return the primary key hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing SeqNum alone keeps this consistent with Equals.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of EDC_ErrorsOmmission objects to a JSON model
        /// </summary>
        public static List<EDC_ErrorsOmmissionJsonModel> ToJsonModel(List<EDC_ErrorsOmmission> models)
        {
            var jsonModels = new List<EDC_ErrorsOmmissionJsonModel>();
            // A null input list returns an empty list, and a null element yields a default-only
            // model.
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new EDC_ErrorsOmmissionJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
