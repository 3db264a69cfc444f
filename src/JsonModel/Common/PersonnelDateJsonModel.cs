/*
 * Carries a person's date record between Model.Common.PersonnelDate and JSON. The record holds
 * termination and birth dates, five user dates, and four text items (ContractorLic, SpecialtyLic,
 * SelfInsCert, WorkCompPolicy), each with a begin and an end date. Every Date value goes through
 * ZenlavoDateConverter. GenerateModel fetches an existing model by SysID and overwrites it, while
 * ToJsonModel converts a list the other way. SysID, not PersonnelSeqNum, is the key used for
 * lookup, Equals and GetHashCode.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// This class is used to generate Json objects (via a no arg 
    /// private constructor) and (via explicit model arg constructor) models.
    /// </summary>
    [JsonObject]
    public class PersonnelDateJsonModel
    {
        /// <summary>
        /// This constructor is used by Newtonsoft's Json serializer/desirializer
        /// and sets up default values for all properites on this Json object.
        /// </summary>
        [JsonConstructor]
        private PersonnelDateJsonModel()
        {
            // All Date fields start null and all text fields empty, so JSON that omits, say,
            // BirthDate yields a null BirthDate rather than some default date.
            PersonnelSeqNum = 0;
            TerminateDate = null;
            BirthDate = null;
            UserDate1 = null;
            UserDate2 = null;
            UserDate3 = null;
            UserDate4 = null;
            UserDate5 = null;
            ContractorLic = "";
            ContractorLicBegin = null;
            ContractorLicEnd = null;
            SpecialtyLic = "";
            SpecialtyLicBegin = null;
            SpecialtyLicEnd = null;
            SelfInsCert = "";
            SelfInsCertBegin = null;
            SelfInsCertEnd = null;
            WorkCompPolicy = "";
            WorkCompPolicyBegin = null;
            WorkCompPolicyEnd = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SysID = 0;
        }

        /// <summary>
        /// This constructor initializes a JSON model with property values from an core ZENLAVO model.
        /// </summary>
        public PersonnelDateJsonModel(Model.Common.PersonnelDate personneldate)  : this()
        {
            if (personneldate != null)
            {
                // The model's SeqNum is exposed under the name PersonnelSeqNum, and GenerateModel
                // maps it back the same way.
                PersonnelSeqNum = personneldate.SeqNum;
                TerminateDate = personneldate.TerminateDate;
                BirthDate = personneldate.BirthDate;
                UserDate1 = personneldate.UserDate1;
                UserDate2 = personneldate.UserDate2;
                UserDate3 = personneldate.UserDate3;
                UserDate4 = personneldate.UserDate4;
                UserDate5 = personneldate.UserDate5;
                ContractorLic = personneldate.ContractorLic;
                ContractorLicBegin = personneldate.ContractorLicBegin;
                ContractorLicEnd = personneldate.ContractorLicEnd;
                SpecialtyLic = personneldate.SpecialtyLic;
                SpecialtyLicBegin = personneldate.SpecialtyLicBegin;
                SpecialtyLicEnd = personneldate.SpecialtyLicEnd;
                SelfInsCert = personneldate.SelfInsCert;
                SelfInsCertBegin = personneldate.SelfInsCertBegin;
                SelfInsCertEnd = personneldate.SelfInsCertEnd;
                WorkCompPolicy = personneldate.WorkCompPolicy;
                WorkCompPolicyBegin = personneldate.WorkCompPolicyBegin;
                WorkCompPolicyEnd = personneldate.WorkCompPolicyEnd;
                InsertedBy = personneldate.InsertedBy;
                InsertedDateTime = personneldate.InsertedDateTime;
                LastChangedBy = personneldate.LastChangedBy;
                LastChangedDateTime = personneldate.LastChangedDateTime;
                SysID = personneldate.SysID;
            }
        }

        /// <summary>
        /// Holds the model's SeqNum. It is copied in both directions but is not the identity used
        /// by Equals or GetHashCode.
        /// </summary>
        [JsonProperty]
        public int PersonnelSeqNum { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TerminateDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BirthDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate1 { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate2 { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate3 { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate4 { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date UserDate5 { get; set; }

        /// <summary>
        /// Each text field is paired with the two Date fields after it, but all three are copied
        /// independently, so a begin or end date can be set while the text stays empty.
        /// </summary>
        [JsonProperty]
        public string ContractorLic { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ContractorLicBegin { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ContractorLicEnd { get; set; }

        [JsonProperty]
        public string SpecialtyLic { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SpecialtyLicBegin { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SpecialtyLicEnd { get; set; }

        [JsonProperty]
        public string SelfInsCert { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SelfInsCertBegin { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SelfInsCertEnd { get; set; }

        [JsonProperty]
        public string WorkCompPolicy { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date WorkCompPolicyBegin { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date WorkCompPolicyEnd { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The audit timestamps are nullable DateTime and use Newtonsoft's default date handling
        /// rather than the Date converter.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// SysID defaults to 0. When the JSON omits it, 0 is what GenerateModel passes to Get and
        /// what Equals compares, so two such objects are equal whatever their dates.
        /// </summary>
        [JsonProperty]
        public int SysID { get; set; }

        /// <summary>
        /// Get is called with SysID; a non-null result is updated in place, otherwise a new
        /// PersonnelDate is created. All 25 properties are then copied over, so fields absent from
        /// the JSON overwrite the fetched model's values with the defaults from the private
        /// constructor.
        /// </summary>
        public Model.Common.PersonnelDate GenerateModel()
        {
            var model = Model.Common.PersonnelDate.Get(SysID);
            if (model == null)
                model = new Model.Common.PersonnelDate();

            model.SeqNum = PersonnelSeqNum;
            model.TerminateDate = TerminateDate;
            model.BirthDate = BirthDate;
            model.UserDate1 = UserDate1;
            model.UserDate2 = UserDate2;
            model.UserDate3 = UserDate3;
            model.UserDate4 = UserDate4;
            model.UserDate5 = UserDate5;
            model.ContractorLic = ContractorLic;
            model.ContractorLicBegin = ContractorLicBegin;
            model.ContractorLicEnd = ContractorLicEnd;
            model.SpecialtyLic = SpecialtyLic;
            model.SpecialtyLicBegin = SpecialtyLicBegin;
            model.SpecialtyLicEnd = SpecialtyLicEnd;
            model.SelfInsCert = SelfInsCert;
            model.SelfInsCertBegin = SelfInsCertBegin;
            model.SelfInsCertEnd = SelfInsCertEnd;
            model.WorkCompPolicy = WorkCompPolicy;
            model.WorkCompPolicyBegin = WorkCompPolicyBegin;
            model.WorkCompPolicyEnd = WorkCompPolicyEnd;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            // SysID is written back after being used for the lookup, so a new model created on a
            // null Get result still receives the JSON's SysID.
            model.SysID = SysID;

            return model;
        }

        /// <summary>
        /// Returns a fixed type name and no field values, so log output cannot tell two instances
        /// apart.
        /// </summary>
        public override string ToString()
        {
            return "PersonnelDateJsonModel";
        }

        /// <summary>
        /// Compares SysID only, and GetHashCode below hashes the same value, which keeps the two
        /// consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is PersonnelDateJsonModel &&
                   ((PersonnelDateJsonModel)obj).SysID == this.SysID;
        }

        public override int GetHashCode()
        {
            return this.SysID.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list. A null element becomes a defaulted entry with SysID 0,
        /// because the constructor skips copying when its argument is null.
        /// </summary>
        public static List<PersonnelDateJsonModel> ToJsonModel(List<Model.Common.PersonnelDate> models)
        {
            List<PersonnelDateJsonModel> jsonModels = new List<PersonnelDateJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.PersonnelDate m in models)
                {
                    jsonModels.Add(new PersonnelDateJsonModel(m));
                }
            }

            return jsonModels;
        }
    }
}
