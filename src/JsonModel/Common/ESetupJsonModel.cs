/*
 * Maps an ESetup record to and from JSON, renaming several fields on the way. BusName becomes
 * BusinessName, ACHName becomes BankCode and AchCtlr becomes AU_LodgementReference. The integer
 * ACHRecSep becomes the NZDDFileType enum NZ_FileToCreate. GenerateModel reverses each rename. The
 * record is identified by the BusinessName string, not by SeqNum, for lookup, equality and
 * hashing.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ESetupJsonModel
    {
        /// <summary>
        /// Deserialization constructor. NZ_FileToCreate defaults to ANZNoControlRecord and SeqNum
        /// to 0, so JSON lacking them keeps these values.
        /// </summary>
        [JsonConstructor]
        private ESetupJsonModel()
        {
            BusinessName = "";
            TaxID = "";
            BankCode = "";
            ACHTR = "";
            AU_LodgementReference = "";
            NZ_FileToCreate = NZDDFileType.ANZNoControlRecord;
            Password = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SeqNum = 0;
        }
        /// <summary>
        /// Copies the model through the renamed properties. The cast from ACHRecSep to NZDDFileType
        /// is a plain integer cast, so the number passes through whether or not it names a defined
        /// member.
        /// </summary>
        public ESetupJsonModel(Zenlavo.Model.Common.ESetup esetup) : this()
        {
            if (esetup != null)
            {
                BusinessName = esetup.BusName;
                TaxID = esetup.TaxID;
                BankCode = esetup.ACHName;
                ACHTR = esetup.ACHTR;
                AU_LodgementReference = esetup.AchCtlr;
                NZ_FileToCreate = (Zenlavo.Model.Flags.NZDDFileType)esetup.ACHRecSep;
                Password = esetup.Password;
                InsertedBy = esetup.InsertedBy;
                InsertedDateTime = esetup.InsertedDateTime;
                LastChangedBy = esetup.LastChangedBy;
                LastChangedDateTime = esetup.LastChangedDateTime;
                SeqNum = esetup.SeqNum;
            }
        }
        [JsonProperty]
        public string BusinessName { get;set;}
        [JsonProperty]
        public string TaxID { get;set;}
        [JsonProperty]
        public string BankCode { get;set;}
        [JsonProperty]
        public string ACHTR { get;set;}
        [JsonProperty]
        public string AU_LodgementReference { get;set;}
        /// <summary>
        /// ZenlavoEnumConverter handles this property, and ANZNoControlRecord is passed to that
        /// converter's constructor as its argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NZDDFileType.ANZNoControlRecord)]
        public NZDDFileType NZ_FileToCreate { get;set;}
        [JsonProperty]
        public string Password { get;set;}
        [JsonProperty]
        public string InsertedBy { get;set;}
        [JsonProperty]
        public DateTime? InsertedDateTime { get;set;}
        [JsonProperty]
        public string LastChangedBy { get;set;}
        [JsonProperty]
        public DateTime? LastChangedDateTime { get;set;}
        [JsonProperty]
        public int SeqNum { get;set;}
        /// <summary>
        /// Finds the model by BusinessName, or creates one when Get returns null, and writes every
        /// field back through the reverse renames. The enum is cast back to int, so the number
        /// survives the round trip: ACHRecSep 2 becomes enum value 2 and then 2 again.
        /// </summary>
        public Zenlavo.Model.Common.ESetup GenerateModel()
        {
            Zenlavo.Model.Common.ESetup model = Zenlavo.Model.Common.ESetup.Get(this.BusinessName);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.ESetup();
            }
            model.BusName = this.BusinessName;
            model.TaxID = this.TaxID;
            model.ACHName = this.BankCode;
            model.ACHTR = this.ACHTR;
            model.AchCtlr = this.AU_LodgementReference;
            model.ACHRecSep = (int)NZ_FileToCreate;
            model.Password = this.Password;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            model.SeqNum = this.SeqNum;
            return model;
        }
        public override string ToString()
        {
            return "ESetupJsonModel";
        }
        /// <summary>
        /// Compares BusinessName with string ==, which is ordinal and case-sensitive, so "ABC" and
        /// "abc" are different records.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && (obj is ESetupJsonModel) && ((ESetupJsonModel)obj).BusinessName == this.BusinessName);
        }
        public override int GetHashCode()
        {
            return BusinessName.GetHashCode();
        }
        /// <summary>
        /// Returns an empty list for null input and one entry per element otherwise.
        /// </summary>
        public static List<ESetupJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ESetup> models)
        {
            List<ESetupJsonModel> ret = new List<ESetupJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    ret.Add(new ESetupJsonModel(model));
                }
            }
            return ret;
        }
    }
}
