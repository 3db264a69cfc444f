/*
 * Carries one EDIErrors record as a flat JSON shape and maps it back to the model. The public
 * constructor copies a model field by field into this class, and ToJsonModel does the same for a
 * whole list. When JSON is read, Newtonsoft builds the instance through the private constructor
 * and fills in the properties. GenerateModel then copies every field onto the model found by
 * SeqNum, or onto a new one. SeqNum is the identity for the lookup, Equals and GetHashCode alike.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EDIErrorsJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this when deserializing. It seeds strings with "" and numbers and flags
        /// with 0 or false, so a property absent from the JSON keeps that value rather than null;
        /// only the two DateTime? audit fields start as null.
        /// </summary>
        [JsonConstructor]
        private EDIErrorsJsonModel()
        {
            SeqNum = 0;
            Doc_Identifier = "";
            Date = 0;
            Data_Seg = "";
            Data_Element = 0;
            Error_Num = false;
            Error_Desc = "";
            Error_Severity = false;
            Value = "";
            Time = 0;
            Extra = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Chains to the default constructor first, so a null argument gives an instance with
        /// SeqNum 0 and empty strings instead of throwing.
        /// </summary>
        public EDIErrorsJsonModel(Zenlavo.Model.Common.EDIErrors edierrors) : this()
        {
            if (edierrors != null)
            {
                SeqNum = edierrors.SeqNum;
                Doc_Identifier = edierrors.Doc_Identifier;
                Date = edierrors.Date;
                Data_Seg = edierrors.Data_Seg;
                Data_Element = edierrors.Data_Element;
                Error_Num = edierrors.Error_Num;
                Error_Desc = edierrors.Error_Desc;
                Error_Severity = edierrors.Error_Severity;
                Value = edierrors.Value;
                Time = edierrors.Time;
                Extra = edierrors.Extra;
                InsertedBy = edierrors.InsertedBy;
                InsertedDateTime = edierrors.InsertedDateTime;
                LastChangedBy = edierrors.LastChangedBy;
                LastChangedDateTime = edierrors.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get;set;}
        [JsonProperty]
        public string Doc_Identifier { get;set;}
        [JsonProperty]
        public int Date { get;set;}
        [JsonProperty]
        public string Data_Seg { get;set;}
        [JsonProperty]
        public int Data_Element { get;set;}
        [JsonProperty]
        public bool Error_Num { get;set;}
        [JsonProperty]
        public string Error_Desc { get;set;}
        [JsonProperty]
        public bool Error_Severity { get;set;}
        [JsonProperty]
        public string Value { get;set;}
        [JsonProperty]
        public int Time { get;set;}
        [JsonProperty]
        public string Extra { get;set;}
        [JsonProperty]
        public string InsertedBy { get;set;}
        [JsonProperty]
        public DateTime? InsertedDateTime { get;set;}
        [JsonProperty]
        public string LastChangedBy { get;set;}
        [JsonProperty]
        public DateTime? LastChangedDateTime { get;set;}
        /// <summary>
        /// Updates the model that Get returns for this SeqNum, or a fresh one when Get returns
        /// null. Every field, the key included, is overwritten from this instance, so a field
        /// missing from the incoming JSON replaces the stored value with its default ("" or 0).
        /// </summary>
        public Zenlavo.Model.Common.EDIErrors GenerateModel()
        {
            Zenlavo.Model.Common.EDIErrors model = Zenlavo.Model.Common.EDIErrors.Get(this.SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.EDIErrors();
            }
            model.SeqNum = this.SeqNum;
            model.Doc_Identifier = this.Doc_Identifier;
            model.Date = this.Date;
            model.Data_Seg = this.Data_Seg;
            model.Data_Element = this.Data_Element;
            model.Error_Num = this.Error_Num;
            model.Error_Desc = this.Error_Desc;
            model.Error_Severity = this.Error_Severity;
            model.Value = this.Value;
            model.Time = this.Time;
            model.Extra = this.Extra;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        /// <summary>
        /// Returns a fixed label, not field values, so logs cannot tell two instances apart.
        /// </summary>
        public override string ToString()
        {
            return "EDIErrorsJsonModel";
        }
        /// <summary>
        /// Two instances are equal when their SeqNum matches, whatever the other fields hold. This
        /// agrees with GetHashCode, so sets and dictionaries keep only one entry per SeqNum.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && (obj is EDIErrorsJsonModel) && ((EDIErrorsJsonModel)obj).SeqNum == this.SeqNum);
        }
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        /// <summary>
        /// A null list gives an empty list. A null element still adds an entry, with SeqNum 0 and
        /// empty strings, because the constructor skips copying on null: three items with one null
        /// give three results.
        /// </summary>
        public static List<EDIErrorsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDIErrors> models)
        {
            List<EDIErrorsJsonModel> ret = new List<EDIErrorsJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    ret.Add(new EDIErrorsJsonModel(model));
                }
            }
            return ret;
        }
    }
}
