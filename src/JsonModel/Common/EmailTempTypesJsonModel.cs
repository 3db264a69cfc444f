/*
 * Carries an EmailTempTypes record as JSON and turns it back into a model. The copying constructor
 * and ToJsonModel build the JSON side. Newtonsoft fills a default instance through the private
 * constructor, and GenerateModel copies every field onto the model found by TypeID, or onto a new
 * one. The two Date fields pass through ZenlavoDateConverter, and the DateTime? audit fields use
 * Newtonsoft's normal handling.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EmailTempTypesJsonModel
    {
        /// <summary>
        /// Deserialization entry point. DateCreated and DateEdited start as null, strings as "",
        /// and Status as false, so properties missing from the JSON keep these values.
        /// </summary>
        [JsonConstructor]
        private EmailTempTypesJsonModel()
        {
            TypeID = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            Status = false;
            TemplateType = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Applies the defaults through this() before copying, so passing null leaves TypeID at 0.
        /// </summary>
        public EmailTempTypesJsonModel(Zenlavo.Model.Common.EmailTempTypes emailtemptypes) : this()
        {
            if (emailtemptypes != null)
            {
                TypeID = emailtemptypes.TypeID;
                DateCreated = emailtemptypes.DateCreated;
                CreatedBy = emailtemptypes.CreatedBy;
                DateEdited = emailtemptypes.DateEdited;
                EditedBy = emailtemptypes.EditedBy;
                Status = emailtemptypes.Status;
                TemplateType = emailtemptypes.TemplateType;
                InsertedBy = emailtemptypes.InsertedBy;
                InsertedDateTime = emailtemptypes.InsertedDateTime;
                LastChangedBy = emailtemptypes.LastChangedBy;
                LastChangedDateTime = emailtemptypes.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int TypeID { get;set;}
        /// <summary>
        /// This Date is read and written by ZenlavoDateConverter rather than by default
        /// serialization; DateEdited below uses the same converter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get;set;}
        [JsonProperty]
        public string CreatedBy { get;set;}
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get;set;}
        [JsonProperty]
        public string EditedBy { get;set;}
        [JsonProperty]
        public bool Status { get;set;}
        [JsonProperty]
        public string TemplateType { get;set;}
        [JsonProperty]
        public string InsertedBy { get;set;}
        [JsonProperty]
        public DateTime? InsertedDateTime { get;set;}
        [JsonProperty]
        public string LastChangedBy { get;set;}
        [JsonProperty]
        public DateTime? LastChangedDateTime { get;set;}
        /// <summary>
        /// Uses TypeID to fetch the model and creates a new one only when Get returns null. All
        /// eleven fields are assigned afterwards, so a null DateEdited or an empty EditedBy in the
        /// JSON replaces whatever the model held.
        /// </summary>
        public Zenlavo.Model.Common.EmailTempTypes GenerateModel()
        {
            Zenlavo.Model.Common.EmailTempTypes model = Zenlavo.Model.Common.EmailTempTypes.Get(this.TypeID);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.EmailTempTypes();
            }
            model.TypeID = this.TypeID;
            model.DateCreated = this.DateCreated;
            model.CreatedBy = this.CreatedBy;
            model.DateEdited = this.DateEdited;
            model.EditedBy = this.EditedBy;
            model.Status = this.Status;
            model.TemplateType = this.TemplateType;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "EmailTempTypesJsonModel";
        }
        /// <summary>
        /// Equality and GetHashCode depend on TypeID alone, so two types with the same id but
        /// different TemplateType compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && (obj is EmailTempTypesJsonModel) && ((EmailTempTypesJsonModel)obj).TypeID == this.TypeID);
        }
        public override int GetHashCode()
        {
            return TypeID.GetHashCode();
        }
        /// <summary>
        /// Gives an empty list for null input. Otherwise it returns one entry per element, in
        /// order, with null elements turned into default entries.
        /// </summary>
        public static List<EmailTempTypesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EmailTempTypes> models)
        {
            List<EmailTempTypesJsonModel> ret = new List<EmailTempTypesJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    ret.Add(new EmailTempTypesJsonModel(model));
                }
            }
            return ret;
        }
    }
}
