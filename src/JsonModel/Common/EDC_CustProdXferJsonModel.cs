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
    public class EDC_CustProdXferJsonModel
    {
        /// <summary>
        /// Private constructor to set default values on properties
        /// </summary>
        [JsonConstructor]
        private EDC_CustProdXferJsonModel()
        {
            // Every field gets a value here so a JSON payload that omits a property leaves a known
            // default (0, empty string or null) rather than an unset one.
            SeqNum = 0;
            ZENLAVOCustSeqNum = 0;
            ColorSeqNum = 0;
            Last832Date = null;
            DropFromCatalogDate = null;
            Last832DocName = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Store the EDC_CustProdXfer into the JSON model
        /// </summary>
        public EDC_CustProdXferJsonModel(EDC_CustProdXfer edc_custprodxfer)
            : this()
        {
            // A null record is accepted and yields a model holding only the defaults, so callers
            // can pass lookups that found nothing.
            if (edc_custprodxfer != null)
            {
                SeqNum = edc_custprodxfer.SeqNum;
                ZENLAVOCustSeqNum = edc_custprodxfer.ZENLAVOCustSeqNum;
                ColorSeqNum = edc_custprodxfer.ColorSeqNum;
                Last832Date = edc_custprodxfer.Last832Date;
                DropFromCatalogDate = edc_custprodxfer.DropFromCatalogDate;
                Last832DocName = edc_custprodxfer.Last832DocName;
                InsertedBy = edc_custprodxfer.InsertedBy;
                InsertedDateTime = edc_custprodxfer.InsertedDateTime;
                LastChangedBy = edc_custprodxfer.LastChangedBy;
                LastChangedDateTime = edc_custprodxfer.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int ZENLAVOCustSeqNum { get; set; }
        [JsonProperty]
        public int ColorSeqNum { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Last832Date { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DropFromCatalogDate { get; set; }
        [JsonProperty]
        public string Last832DocName { get; set; }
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
        public EDC_CustProdXfer GenerateModel()
        {
            // Try to pull the model out of the database and if it does not exist then create a new one.
            EDC_CustProdXfer outModel = EDC_CustProdXfer.Get(this.SeqNum);
            // When no stored record has this SeqNum (including a new record whose SeqNum is still
            // 0 and has no match), a fresh record is built instead, so the result is never null.
            if (outModel == null)
            {
                outModel = new EDC_CustProdXfer();
            }

            // Every field is overwritten, including the Inserted and LastChanged audit fields, so
            // a stored record takes whatever the JSON carried, even empty strings or nulls.
            outModel.SeqNum = SeqNum;
            outModel.ZENLAVOCustSeqNum = ZENLAVOCustSeqNum;
            outModel.ColorSeqNum = ColorSeqNum;
            outModel.Last832Date = Last832Date;
            outModel.DropFromCatalogDate = DropFromCatalogDate;
            outModel.Last832DocName = Last832DocName;
            outModel.InsertedBy = InsertedBy;
            outModel.InsertedDateTime = InsertedDateTime;
            outModel.LastChangedBy = LastChangedBy;
            outModel.LastChangedDateTime = LastChangedDateTime;

            return outModel;
        }

        public override string ToString()
        {
            return "EDC_CustProdXferJsonModel";
        }

        /// <summary>
        /// Equal if the primary keys are the same
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality uses SeqNum alone, so two models with different field values but the same
            // key compare equal; models not yet stored all share key 0 and are equal to each
            // other.
            return obj != null && obj is EDC_CustProdXferJsonModel && ((EDC_CustProdXferJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Return the primary key hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // Must stay in step with Equals: hashing only SeqNum keeps equal models in the same
            // hash bucket.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of EDC_CustProdXfer objects to a JSON model
        /// </summary>
        public static List<EDC_CustProdXferJsonModel> ToJsonModel(List<EDC_CustProdXfer> models)
        {
            var jsonModels = new List<EDC_CustProdXferJsonModel>();
            // A null list gives an empty list rather than null; null entries inside the list
            // become default-only models.
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new EDC_CustProdXferJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
