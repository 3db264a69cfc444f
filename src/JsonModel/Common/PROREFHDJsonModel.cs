/*
 * Carries one PROREFHD record to and from JSON through Json.NET. The public constructor copies a
 * model's fields into this object, and ToJsonModel does that for a whole list. GenerateModel goes
 * the other way: it takes the record PROREFHD.Get returns for SeqNum, or a new instance when Get
 * returns null, and overwrites every field. SeqNum is the only value identity rests on, since
 * Equals and GetHashCode both use it alone.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;

    [JsonObject]
    public class PROREFHDJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor when deserializing, so any property missing from
        /// the JSON keeps the value set here: empty strings for the text fields, zero for numbers,
        /// false for Locked and null for the two timestamps.
        /// </summary>
        [JsonConstructor]
        private PROREFHDJsonModel()
        {
            Inv_Num = "";
            ReferralTotal = default(double);
            MemberNo = default(int);
            MemberLevelOneDisc = default(double);
            MemberLevelTwoDisc = default(double);
            ClientLevelOneDisc = default(double);
            ClientLevelTwoDisc = default(double);
            ReferFeeMethod = "";
            Locked = false;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
            SeqNum = default(int);
        }

        public PROREFHDJsonModel(PROREFHD prorefhd)
        : this()
        {
            // A null source leaves every default from the private constructor in place, giving a
            // record with SeqNum 0. Null strings on a non-null source are copied as null over the
            // empty-string defaults.
            if (prorefhd != null)
            {
                Inv_Num = prorefhd.Inv_Num;
                ReferralTotal = prorefhd.ReferralTotal;
                MemberNo = prorefhd.MemberNo;
                MemberLevelOneDisc = prorefhd.MemberLevelOneDisc;
                MemberLevelTwoDisc = prorefhd.MemberLevelTwoDisc;
                ClientLevelOneDisc = prorefhd.ClientLevelOneDisc;
                ClientLevelTwoDisc = prorefhd.ClientLevelTwoDisc;
                ReferFeeMethod = prorefhd.ReferFeeMethod;
                Locked = prorefhd.Locked;
                InsertedBy = prorefhd.InsertedBy;
                InsertedDateTime = prorefhd.InsertedDateTime;
                LastChangedBy = prorefhd.LastChangedBy;
                LastChangedDateTime = prorefhd.LastChangedDateTime;
                SeqNum = prorefhd.SeqNum;
            }
        }

        [JsonProperty]
        public string Inv_Num { get; set; }

        [JsonProperty]
        public double ReferralTotal { get; set; }

        [JsonProperty]
        public int MemberNo { get; set; }

        [JsonProperty]
        public double MemberLevelOneDisc { get; set; }

        [JsonProperty]
        public double MemberLevelTwoDisc { get; set; }

        [JsonProperty]
        public double ClientLevelOneDisc { get; set; }

        [JsonProperty]
        public double ClientLevelTwoDisc { get; set; }

        [JsonProperty]
        public string ReferFeeMethod { get; set; }

        [JsonProperty]
        public bool Locked { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        public PROREFHD GenerateModel()
        {
            // When Get returns a record for SeqNum, that same object is changed in place and
            // returned; otherwise a fresh PROREFHD receives the values.
            PROREFHD model = PROREFHD.Get(SeqNum);
            if (model == null)
            {
                model = new PROREFHD();
            }

            // Every field is taken from this JSON object, the audit names and timestamps included,
            // so values the client leaves out overwrite the stored ones with the constructor
            // defaults.
            model.Inv_Num = Inv_Num;
            model.ReferralTotal = ReferralTotal;
            model.MemberNo = MemberNo;
            model.MemberLevelOneDisc = MemberLevelOneDisc;
            model.MemberLevelTwoDisc = MemberLevelTwoDisc;
            model.ClientLevelOneDisc = ClientLevelOneDisc;
            model.ClientLevelTwoDisc = ClientLevelTwoDisc;
            model.ReferFeeMethod = ReferFeeMethod;
            model.Locked = Locked;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.SeqNum = SeqNum;

            return model;
        }

        public override string ToString()
        {
            return "PROREFHDJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum is compared. Two objects with different amounts but SeqNum 5 are equal,
            // and so are all objects built from null or from JSON without SeqNum, since each then
            // holds 0.
            return obj != null && obj is PROREFHDJsonModel && ((PROREFHDJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, not null, and a null element still yields an entry
        /// holding the defaults.
        /// </summary>
        public static List<PROREFHDJsonModel> ToJsonModel(List<PROREFHD> models)
        {
            List<PROREFHDJsonModel> jsonModels = new List<PROREFHDJsonModel>();
            if (models != null)
            {
                foreach (PROREFHD model in models)
                {
                    jsonModels.Add(new PROREFHDJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
