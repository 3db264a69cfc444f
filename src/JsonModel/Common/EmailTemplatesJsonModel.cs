/*
 * Moves an EmailTemplates record between the model and a JSON-friendly class. Each instant is
 * split into a Date and a Time: creation and last edit are each stored as a pair. Each part has
 * its own converter, while the DateTime? audit fields stay in Newtonsoft's default format. The
 * copying constructor and ToJsonModel build outbound objects. For inbound JSON, GenerateModel
 * writes every field onto the model looked up by TemplateID, or onto a new one. TemplateID is also
 * the sole basis of Equals and GetHashCode.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EmailTemplatesJsonModel
    {
        /// <summary>
        /// Called by Newtonsoft when reading JSON. Most strings default to "", but Body defaults to
        /// null, so a template without a Body in the JSON reaches the model with a null body, not
        /// an empty one. The Date and Time fields also start as null.
        /// </summary>
        [JsonConstructor]
        private EmailTemplatesJsonModel()
        {
            TemplateID = 0;
            DateCreated = null;
            TimeCreated = null;
            CreatedBy = "";
            DateEdited = null;
            TimeEdited = null;
            EditedBy = "";
            UsedFor = "";
            From = "";
            Recipient = "";
            CC = "";
            BCC = "";
            Subject = "";
            Body = null;
            AttachFile = "";
            Status = false;
            TemplateType = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Runs the defaults first, so a null template yields TemplateID 0 and empty addresses
        /// instead of an exception.
        /// </summary>
        public EmailTemplatesJsonModel(Zenlavo.Model.Common.EmailTemplates emailtemplates) : this()
        {
            if (emailtemplates != null)
            {
                TemplateID = emailtemplates.TemplateID;
                DateCreated = emailtemplates.DateCreated;
                TimeCreated = emailtemplates.TimeCreated;
                CreatedBy = emailtemplates.CreatedBy;
                DateEdited = emailtemplates.DateEdited;
                TimeEdited = emailtemplates.TimeEdited;
                EditedBy = emailtemplates.EditedBy;
                UsedFor = emailtemplates.UsedFor;
                From = emailtemplates.From;
                Recipient = emailtemplates.Recipient;
                CC = emailtemplates.CC;
                BCC = emailtemplates.BCC;
                Subject = emailtemplates.Subject;
                Body = emailtemplates.Body;
                AttachFile = emailtemplates.AttachFile;
                Status = emailtemplates.Status;
                TemplateType = emailtemplates.TemplateType;
                InsertedBy = emailtemplates.InsertedBy;
                InsertedDateTime = emailtemplates.InsertedDateTime;
                LastChangedBy = emailtemplates.LastChangedBy;
                LastChangedDateTime = emailtemplates.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int TemplateID { get;set;}
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get;set;}
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated { get;set;}
        [JsonProperty]
        public string CreatedBy { get;set;}
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get;set;}
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited { get;set;}
        [JsonProperty]
        public string EditedBy { get;set;}
        [JsonProperty]
        public string UsedFor { get;set;}
        [JsonProperty]
        public string From { get;set;}
        [JsonProperty]
        public string Recipient { get;set;}
        [JsonProperty]
        public string CC { get;set;}
        [JsonProperty]
        public string BCC { get;set;}
        [JsonProperty]
        public string Subject { get;set;}
        [JsonProperty]
        public string Body { get;set;}
        [JsonProperty]
        public string AttachFile { get;set;}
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
        /// Takes the model Get returns for TemplateID, or a new one when Get returns null. It then
        /// assigns all twenty-one fields, so JSON carrying only TemplateID and Subject would also
        /// clear Recipient, CC, BCC and AttachFile to "" and set Body and the Date and Time fields
        /// to null.
        /// </summary>
        public Zenlavo.Model.Common.EmailTemplates GenerateModel()
        {
            Zenlavo.Model.Common.EmailTemplates model = Zenlavo.Model.Common.EmailTemplates.Get(this.TemplateID);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.EmailTemplates();
            }
            model.TemplateID = this.TemplateID;
            model.DateCreated = this.DateCreated;
            model.TimeCreated = this.TimeCreated;
            model.CreatedBy = this.CreatedBy;
            model.DateEdited = this.DateEdited;
            model.TimeEdited = this.TimeEdited;
            model.EditedBy = this.EditedBy;
            model.UsedFor = this.UsedFor;
            model.From = this.From;
            model.Recipient = this.Recipient;
            model.CC = this.CC;
            model.BCC = this.BCC;
            model.Subject = this.Subject;
            model.Body = this.Body;
            model.AttachFile = this.AttachFile;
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
            return "EmailTemplatesJsonModel";
        }
        /// <summary>
        /// Templates with the same TemplateID are equal regardless of subject, body or recipients,
        /// matching GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && (obj is EmailTemplatesJsonModel) && ((EmailTemplatesJsonModel)obj).TemplateID == this.TemplateID);
        }
        public override int GetHashCode()
        {
            return TemplateID.GetHashCode();
        }
        /// <summary>
        /// A null list gives an empty list. Each element, including a null one, adds exactly one
        /// entry, in the same order as the input.
        /// </summary>
        public static List<EmailTemplatesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EmailTemplates> models)
        {
            List<EmailTemplatesJsonModel> ret = new List<EmailTemplatesJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    ret.Add(new EmailTemplatesJsonModel(model));
                }
            }
            return ret;
        }
    }
}
