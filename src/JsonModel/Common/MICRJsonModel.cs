/*
 * Converts a checking-account record (CheckingAccount) to and from a JSON transfer shape for
 * Newtonsoft.Json. The public constructor copies a record's fields out. The private constructor is
 * the one the serializer uses, and it first fills every field with an empty or zero default.
 * GenerateModel writes the JSON values back onto the record found by SeqNum, or onto a new record
 * when that lookup gives null. ToJsonModel maps a whole list in one call, and Equals and
 * GetHashCode treat SeqNum alone as identity.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class MICRJsonModel
    {

        /// <summary>
        /// The public constructor chains to this one. A null record, or JSON that omits fields,
        /// therefore leaves empty strings, zeros, Unknown and null dates rather than null strings.
        /// </summary>
        [JsonConstructor]
        private MICRJsonModel()
        {
            this.SeqNum = 0;
            this.ActCode = "";
            this.Micr = "";
            this.ActType = 0;
            this.BankName = "";            
            this.Frac_Routing = "";
            this.CheckRegister = "";
            this.CheckRegisterName = "";
            this.BankAccountType = BankAccountType.Unknown;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        public MICRJsonModel(CheckingAccount micr) : this()
        {
            // A null record is accepted and simply leaves the defaults set by the private
            // constructor.
            if (micr != null)
            {
                this.SeqNum = micr.SeqNum;
                this.ActCode = micr.ActCode;
                this.Micr = micr.Micr;
                this.ActType = micr.ActType;
                this.BankName = micr.BankName;                
                this.Frac_Routing = micr.Frac_Routing;
                this.CheckRegister = micr.CheckRegister;
                this.CheckRegisterName = micr.CheckRegisterName;
                this.BankAccountType = micr.BankAccountType;             
                this.InsertedBy = micr.InsertedBy;
                this.InsertedDateTime = micr.InsertedDateTime;
                this.LastChangedBy = micr.LastChangedBy;
                this.LastChangedDateTime = micr.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string ActCode { get; set; }
        [JsonProperty]
        public string Micr { get; set; }
        [JsonProperty]
        public byte ActType { get; set; }
        [JsonProperty]
        public string BankName { get; set; }        
        [JsonProperty]
        public string Frac_Routing { get; set; }
        [JsonProperty]
        public string CheckRegister { get; set; }
        [JsonProperty]
        public string CheckRegisterName { get; set; }
        /// <summary>
        /// Through the attribute, the converter type receives BankAccountType.Unknown as a
        /// constructor argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BankAccountType.Unknown)]
        public BankAccountType BankAccountType { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        
        /// <summary>
        /// The record is looked up by SeqNum. With SeqNum 5, an existing record 5 is changed in
        /// place, and if Get returns null a fresh record is filled instead. The listed fields,
        /// SeqNum included, are overwritten from this object, and the record is returned without
        /// being saved here.
        /// </summary>
        public CheckingAccount GenerateModel()
        {
            var model = CheckingAccount.Get(this.SeqNum);

            if (model == null)
            {
                model = new CheckingAccount();
            }

            model.SeqNum = this.SeqNum;
            model.ActCode = this.ActCode;
            model.Micr = this.Micr;
            model.ActType = this.ActType;
            model.BankName = this.BankName;            
            model.Frac_Routing = this.Frac_Routing;       
            model.BankAccountType = this.BankAccountType;           
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "MICRJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared. Two models with the same SeqNum are equal whatever their other
        /// fields hold, so two unsaved models that both keep SeqNum 0 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is MICRJsonModel && ((MICRJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. A null entry still yields a model holding the private
        /// constructor's defaults, because the constructor accepts null.
        /// </summary>
        public static List<MICRJsonModel> ToJsonModel(List<CheckingAccount> models)
        {
            var list = new List<MICRJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    list.Add(new MICRJsonModel(model));
                }
            }
            return list;
        }
    }
}
