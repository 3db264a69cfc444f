/*
 * Carries a certification record between the model layer and JSON and takes part in partial
 * merging through IPartialJsonMergeable. The public constructor copies a
 * Model.Common.Certification but never sets DeleteFlag, so the flag serialises as false.
 * Deserialised JSON can set DeleteFlag, and GenerateModel, GetMergedModel and Merge all copy it
 * onto the model. GetJsonModelInstance builds a starting instance from the stored record named by
 * the SeqNum key in the merge data. GenerateModel loads or creates a model and fills it,
 * GetMergedModel builds a fresh model without loading, and Merge copies onto a given model while
 * leaving its SeqNum alone.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CertificationJsonModel : IPartialJsonMergeable
    {
        /// <summary>
        /// Newtonsoft uses this private constructor, so properties missing from the JSON stay at
        /// these defaults: zero ids and codes, an empty CertificateNumber, null dates and
        /// DeleteFlag false.
        /// </summary>
        [JsonConstructor]
        private CertificationJsonModel()
        {
            SeqNum = 0;
            CertificationType = 0;
            FileCode = 0;
            ExpirationDate = null;
            CertificateNumber = "";
            CustomerSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            CustShipSeqNum = 0;
            DeleteFlag = false;
        }

        /// <summary>
        /// A null certification leaves every default in place.
        /// </summary>
        public CertificationJsonModel(Zenlavo.Model.Common.Certification certification) : this()
        {
            if (certification != null)
            {
                SeqNum = certification.SeqNum;
                CertificationType = certification.CertificationType;
                FileCode = certification.FileCode;
                ExpirationDate = certification.ExpirationDate;
                CertificateNumber = certification.CertificateNumber;
                CustomerSeqNum = certification.CustomerSeqNum;
                InsertedBy = certification.InsertedBy;
                InsertedDateTime = certification.InsertedDateTime;
                LastChangedBy = certification.LastChangedBy;
                LastChangedDateTime = certification.LastChangedDateTime;
                CustShipSeqNum = certification.CustShipSeqNum;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int CertificationType { get; set; }

        [JsonProperty]
        public int FileCode { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ExpirationDate { get; set; }

        [JsonProperty]
        public string CertificateNumber { get; set; }

        [JsonProperty]
        public int CustomerSeqNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int CustShipSeqNum { get; set; }

        [JsonProperty]
        public bool DeleteFlag { get; set; }

        /// <summary>
        /// Marked JsonIgnore so it is not serialised. GetJsonModelInstance uses this name to find
        /// the identifying key in the merge data.
        /// </summary>
        [JsonIgnore]
        public string MergeIdentityName
        {
            get
            {
                return "SeqNum";
            }
        }

        /// <summary>
        /// Returns SeqNum boxed as an object and, like MergeIdentityName, is excluded from
        /// serialisation.
        /// </summary>
        [JsonIgnore]
        public object MergeIdentityValue
        {
            get
            {
                return SeqNum;
            }
        }

        /// <summary>
        /// Returns null when mergeData is null or has no SeqNum token. Otherwise it returns an
        /// instance filled from the stored certification, or a default instance when no record has
        /// that id.
        /// </summary>
        public object GetJsonModelInstance(JObject mergeData)
        {
            CertificationJsonModel jsonModel = null;
            if (mergeData != null)
            {
                JToken token = JsonHelper.GetToken(mergeData, MergeIdentityName);
                if (token != null)
                {
                    // token.Value<int>() converts the token to an int, and a value that cannot be
                    // converted raises an exception here instead of yielding a null result.
                    Model.Common.Certification result = Model.Common.Certification.Get(token.Value<int>());
                    if (result != null)
                    {
                        jsonModel = new CertificationJsonModel(result);
                    }
                    else
                    {
                        // For an unknown id the fallback keeps SeqNum 0, not the requested id. For
                        // example, merge data with SeqNum 42 and no stored record 42 gives an
                        // instance with SeqNum 0.
                        jsonModel = new CertificationJsonModel();
                    }
                }
            }
            return jsonModel;
        }

        /// <summary>
        /// Builds a new Certification from the current fields every time, without calling Get, so
        /// any model field not listed here keeps the model constructor's value; extraData is not
        /// read.
        /// </summary>
        public object GetMergedModel(object extraData = null)
        {
            return new Model.Common.Certification
            {
                SeqNum = SeqNum,
                CertificationType = CertificationType,
                FileCode = FileCode,
                ExpirationDate = ExpirationDate,
                CertificateNumber = CertificateNumber,
                CustomerSeqNum = CustomerSeqNum,
                CustShipSeqNum = CustShipSeqNum,
                DeleteFlag = DeleteFlag,
                InsertedBy = InsertedBy,
                InsertedDateTime = InsertedDateTime,
                LastChangedBy = LastChangedBy,
                LastChangedDateTime = LastChangedDateTime
            };
        }

        /// <summary>
        /// Unlike GetMergedModel, this starts from the stored record when one exists, so model
        /// fields not assigned below keep their stored values.
        /// </summary>
        public Zenlavo.Model.Common.Certification GenerateModel()
        {
            // When Get(SeqNum) returns null, a new Certification takes the values instead, so the
            // result is never null.
            Zenlavo.Model.Common.Certification model = Zenlavo.Model.Common.Certification.Get(SeqNum);
            if (model == null)
            {
                model = new Model.Common.Certification();
            }

            model.SeqNum = SeqNum;
            model.CertificationType = CertificationType;
            model.FileCode = FileCode;
            model.ExpirationDate = ExpirationDate;
            model.CertificateNumber = CertificateNumber;
            model.CustomerSeqNum = CustomerSeqNum;
            model.CustShipSeqNum = CustShipSeqNum;
            // DeleteFlag is copied only in this direction, since the public constructor never
            // reads it from the model.
            model.DeleteFlag = DeleteFlag;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        /// <summary>
        /// Copies every field except SeqNum onto the given certification, so the target keeps its
        /// own id; a null target is ignored.
        /// </summary>
        public void Merge(Zenlavo.Model.Common.Certification cert)
        {
            if (cert != null)
            {
                cert.CertificationType = CertificationType;
                cert.FileCode = FileCode;
                cert.ExpirationDate = ExpirationDate;
                cert.CertificateNumber = CertificateNumber;
                cert.CustomerSeqNum = CustomerSeqNum;
                cert.CustShipSeqNum = CustShipSeqNum;
                cert.DeleteFlag = DeleteFlag;
                cert.InsertedBy = InsertedBy;
                cert.InsertedDateTime = InsertedDateTime;
                cert.LastChangedBy = LastChangedBy;
                cert.LastChangedDateTime = LastChangedDateTime;
            }
        }

        public override string ToString()
        {
            return "CertificationJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two instances are equal when their SeqNum matches, whatever their DeleteFlag or
            // other fields hold, and GetHashCode uses the same key.
            return (obj != null) && (obj is CertificationJsonModel) && ((CertificationJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list returns an empty list, and each entry comes from the public constructor, so
        /// every result has DeleteFlag false.
        /// </summary>
        public static List<CertificationJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Certification> models)
        {
            List<CertificationJsonModel> results = new List<CertificationJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Certification model in models)
                {
                    results.Add(new CertificationJsonModel(model));
                }
            }
            return results;
        }
    }
}
