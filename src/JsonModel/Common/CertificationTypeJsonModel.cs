/*
 * Carries a CertificationType record between JSON and the domain model, keyed by SeqNum. Domain
 * records go out through the public constructor or ToJsonModel. Incoming JSON passes through the
 * private constructor and then GenerateModel, which updates the record Get finds for SeqNum or
 * fills a new one. Equality and hashing use SeqNum only.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common {

    [JsonObject]
    public class CertificationTypeJsonModel {

        /// <summary>
        /// Runs before Newtonsoft.Json sets properties, so an omitted Inactive stays false and an
        /// omitted Description stays empty.
        /// </summary>
        [JsonConstructor]
        private CertificationTypeJsonModel() {
            SeqNum = default(int);
            Description = "";
            Inactive = default(bool);
            InsertedBy = "";
            InsertedDateTime = default(System.DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(System.DateTime?);
        }

        public CertificationTypeJsonModel(CertificationType certificationtype) : this() {

            // A null source leaves SeqNum 0; otherwise values are copied unchanged.
            if (certificationtype != null) {
                SeqNum = certificationtype.SeqNum;
                Description = certificationtype.Description;
                Inactive = certificationtype.Inactive;
                InsertedBy = certificationtype.InsertedBy;
                InsertedDateTime = certificationtype.InsertedDateTime;
                LastChangedBy = certificationtype.LastChangedBy;
                LastChangedDateTime = certificationtype.LastChangedDateTime;
            }
        }     

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public bool Inactive { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        public CertificationType GenerateModel() {

            // Reusing the record from Get turns this into an update; when Get returns null a new
            // CertificationType is filled instead.
            CertificationType model = CertificationType.Get(SeqNum);

            if (model == null) {
                model = new CertificationType();
            }

            model.SeqNum = SeqNum;
            model.Description = Description;
            // Inactive is copied unconditionally, so a body without it sets Inactive back to
            // false.
            model.Inactive = Inactive;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString() {
            return "CertificationTypeJsonModel";
        }

        public override bool Equals(object obj) {
            // Types with the same SeqNum are equal whatever their Description.
            return (obj != null && obj is CertificationTypeJsonModel && ((CertificationTypeJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode() {
            return SeqNum.GetHashCode();
        }

        public static List<CertificationTypeJsonModel> ToJsonModel(List<CertificationType> models) {
            List<CertificationTypeJsonModel> jsonModels = new List<CertificationTypeJsonModel>();
            // Null input gives an empty list, never null.
            if (models != null) {
                foreach (CertificationType model in models) {
                    jsonModels.Add(new CertificationTypeJsonModel(model));
                }
            }
            return jsonModels;
        }

    }

}
