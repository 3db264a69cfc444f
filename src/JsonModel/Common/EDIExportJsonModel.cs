/*
 * Converts EDIExport records to and from a JSON-friendly class with the same fields. Outbound data
 * goes through the copying constructor or through ToJsonModel for lists. Inbound JSON fills a
 * default instance, and GenerateModel writes those values onto the model found by SeqNum, or onto
 * a new model when none is found. SeqNum alone decides lookup, equality and hashing.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EDIExportJsonModel
    {
        /// <summary>
        /// Deserialization entry point. String fields start as "" and the three DateTime? fields,
        /// CreateDateTime among them, start as null, so any of them left out of the JSON keeps that
        /// value.
        /// </summary>
        [JsonConstructor]
        private EDIExportJsonModel()
        {
            SeqNum = 0;
            ExportVendor = "";
            ExportDocType = "";
            ExportID1 = "";
            ExportLocation = "";
            ExportFileName = "";
            ComputerName = "";
            UserName = "";
            CreateDateTime = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Runs the default constructor first, so null input leaves every field at its default
        /// instead of failing.
        /// </summary>
        public EDIExportJsonModel(Zenlavo.Model.Common.EDIExport ediexport) : this()
        {
            if (ediexport != null)
            {
                SeqNum = ediexport.SeqNum;
                ExportVendor = ediexport.ExportVendor;
                ExportDocType = ediexport.ExportDocType;
                ExportID1 = ediexport.ExportID1;
                ExportLocation = ediexport.ExportLocation;
                ExportFileName = ediexport.ExportFileName;
                ComputerName = ediexport.ComputerName;
                UserName = ediexport.UserName;
                CreateDateTime = ediexport.CreateDateTime;
                InsertedBy = ediexport.InsertedBy;
                InsertedDateTime = ediexport.InsertedDateTime;
                LastChangedBy = ediexport.LastChangedBy;
                LastChangedDateTime = ediexport.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get;set;}
        [JsonProperty]
        public string ExportVendor { get;set;}
        [JsonProperty]
        public string ExportDocType { get;set;}
        [JsonProperty]
        public string ExportID1 { get;set;}
        [JsonProperty]
        public string ExportLocation { get;set;}
        [JsonProperty]
        public string ExportFileName { get;set;}
        [JsonProperty]
        public string ComputerName { get;set;}
        [JsonProperty]
        public string UserName { get;set;}
        [JsonProperty]
        public DateTime? CreateDateTime { get;set;}
        [JsonProperty]
        public string InsertedBy { get;set;}
        [JsonProperty]
        public DateTime? InsertedDateTime { get;set;}
        [JsonProperty]
        public string LastChangedBy { get;set;}
        [JsonProperty]
        public DateTime? LastChangedDateTime { get;set;}
        /// <summary>
        /// Fetches the existing model by SeqNum and falls back to a new instance when Get returns
        /// null. It then assigns all thirteen fields, so values absent from the JSON overwrite
        /// stored ones with "" or null. For example, JSON carrying only SeqNum 7 still sets
        /// ExportFileName on model 7 to "".
        /// </summary>
        public Zenlavo.Model.Common.EDIExport GenerateModel()
        {
            Zenlavo.Model.Common.EDIExport model = Zenlavo.Model.Common.EDIExport.Get(this.SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.EDIExport();
            }
            model.SeqNum = this.SeqNum;
            model.ExportVendor = this.ExportVendor;
            model.ExportDocType = this.ExportDocType;
            model.ExportID1 = this.ExportID1;
            model.ExportLocation = this.ExportLocation;
            model.ExportFileName = this.ExportFileName;
            model.ComputerName = this.ComputerName;
            model.UserName = this.UserName;
            model.CreateDateTime = this.CreateDateTime;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "EDIExportJsonModel";
        }
        /// <summary>
        /// Matching SeqNum makes two instances equal, even when vendor, file name or dates differ;
        /// GetHashCode uses the same key.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && (obj is EDIExportJsonModel) && ((EDIExportJsonModel)obj).SeqNum == this.SeqNum);
        }
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        /// <summary>
        /// Always returns a list, empty when models is null, with one entry per input element,
        /// including null elements, in input order.
        /// </summary>
        public static List<EDIExportJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDIExport> models)
        {
            List<EDIExportJsonModel> ret = new List<EDIExportJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    ret.Add(new EDIExportJsonModel(model));
                }
            }
            return ret;
        }
    }
}
