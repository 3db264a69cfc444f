/*
 * Carries one SAC record of the EDI 810 upload between the Zenlavo.Model.Common.EDC_810SAC model
 * and JSON through Newtonsoft.Json. The public constructor fills it from a model; deserialization
 * goes through the private constructor and then sets the properties present in the JSON.
 * GenerateModel turns it back into a model by fetching the one EDC_810SAC.Get returns for Seqnum,
 * or creating one, and copying every field onto it. Equals and GetHashCode look only at Seqnum,
 * and ToJsonModel maps a list of models one by one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// EDI 810供應商到鼎新資料庫的上游檔案
    /// </summary>
    [JsonObject]
    public class EDC_810SACJsonModel
    {
        /// <summary>
        /// 建構子
        /// </summary>
        [JsonConstructor]
        private EDC_810SACJsonModel()
        {
            // These defaults stay in place for every property the incoming JSON does not mention,
            // since Newtonsoft builds the object through this [JsonConstructor] and only then
            // assigns the keys it finds.
            Seqnum = 0;
            OriginationTable = "";
            // OriginationTable and OriginationSeqnum are plain values here; nothing in this class
            // looks them up or checks them against each other.
            OriginationSeqnum = 0;
            SAC_1 = "";
            SAC_2 = "";
            SAC_5 = 0.0F;
            SAC_12 = "";
            SAC_15 = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            // Dates default to null, so an absent audit timestamp is never mistaken for a real
            // one.
            LastChangedDateTime = null;
        }

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="edc_810sac">EDC_810SAC</param>
        public EDC_810SACJsonModel(Zenlavo.Model.Common.EDC_810SAC edc_810sac)
            : this()
        {
            // With a null model the object keeps the defaults, Seqnum 0 and empty strings, and
            // nothing is thrown.
            if(edc_810sac != null)
            {
                // The copy is direct, with no trimming or null checks, so null strings on the
                // model come across as null.
                Seqnum = edc_810sac.Seqnum;
                OriginationTable = edc_810sac.OriginationTable;
                OriginationSeqnum = edc_810sac.OriginationSeqnum;
                SAC_1 = edc_810sac.SAC_1;
                SAC_2 = edc_810sac.SAC_2;
                SAC_5 = edc_810sac.SAC_5;
                SAC_12 = edc_810sac.SAC_12;
                SAC_15 = edc_810sac.SAC_15;
                InsertedBy = edc_810sac.InsertedBy;
                InsertedDateTime = edc_810sac.InsertedDateTime;
                LastChangedBy = edc_810sac.LastChangedBy;
                LastChangedDateTime = edc_810sac.LastChangedDateTime;
            }
        }

        #region 屬性

        /// <summary>
        /// Seqnum，取得或設定Seqnum
        /// </summary>
        [JsonProperty]
        public int Seqnum { get; set; }
        /// <summary>
        /// Origination Table，取得或設定Origination Table
        /// </summary>
        [JsonProperty]
        public string OriginationTable { get; set; }
        /// <summary>
        /// Origination流水號，取得或設定Origination流水號
        /// </summary>
        [JsonProperty]
        public int OriginationSeqnum { get; set; }
        /// <summary>
        /// 取得或設定SAC_1
        /// </summary>
        [JsonProperty]
        public string SAC_1 { get; set; }
        /// <summary>
        /// 取得或設定SAC_2
        /// </summary>
        [JsonProperty]
        public string SAC_2 { get; set; }
        /// <summary>
        /// 取得或設定SAC_5
        /// </summary>
        [JsonProperty]
        public float SAC_5 { get; set; }
        /// <summary>
        /// 取得或設定SAC_12
        /// </summary>
        [JsonProperty]
        public string SAC_12 { get; set; }
        /// <summary>
        /// 取得或設定SAC_15
        /// </summary>
        [JsonProperty]
        public string SAC_15 { get; set; }
        /// <summary>
        /// 新增者
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// 新增日期
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// 最後異動者
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// 最後異動日期
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        /// <summary>
        /// 產生 model
        /// </summary>
        /// <returns>EDC_810SAC</returns>
        public Zenlavo.Model.Common.EDC_810SAC GenerateModel()
        {
            // The object for this Seqnum is fetched first so its instance is edited in place; with
            // Seqnum 3, whatever Get(3) returns receives every field below.
            Zenlavo.Model.Common.EDC_810SAC md_edc_810sac = Zenlavo.Model.Common.EDC_810SAC.Get(Seqnum);
            if(md_edc_810sac == null)
            {
                // If Get returns null, a new model is used, and the Seqnum assignment below gives
                // it the JSON's number.
                md_edc_810sac = new Zenlavo.Model.Common.EDC_810SAC();
            }
            md_edc_810sac.Seqnum = Seqnum;
            md_edc_810sac.OriginationTable = OriginationTable;
            md_edc_810sac.OriginationSeqnum = OriginationSeqnum;
            md_edc_810sac.SAC_1 = SAC_1;
            md_edc_810sac.SAC_2 = SAC_2;
            md_edc_810sac.SAC_5 = SAC_5;
            md_edc_810sac.SAC_12 = SAC_12;
            md_edc_810sac.SAC_15 = SAC_15;
            // The audit fields from the JSON overwrite those of the fetched model too, including
            // null timestamps.
            md_edc_810sac.InsertedBy = InsertedBy;
            md_edc_810sac.InsertedDateTime = InsertedDateTime;
            md_edc_810sac.LastChangedBy = LastChangedBy;
            md_edc_810sac.LastChangedDateTime = LastChangedDateTime;
            return md_edc_810sac;
        }

        /// <summary>
        /// 傳回字串
        /// </summary>
        /// <returns>字串</returns>
        public override string ToString()
        {
            // Gives the fixed type name, with no field values.
            return "EDC_810SACJsonModel";
        }

        /// <summary>
        /// 傳回是否相同
        /// </summary>
        /// <param name="obj">物件</param>
        /// <returns>是否相同</returns>
        public override bool Equals(object obj)
        {
            // Only Seqnum is compared, so records with the same Seqnum and different SAC data
            // count as equal; null or any other type gives false.
            return obj != null && obj is EDC_810SACJsonModel && ((EDC_810SACJsonModel)obj).Seqnum == Seqnum;
        }

        /// <summary>
        /// 若 Equals 方法已被覆寫，則 GetHashCode 方法也必須會被覆寫
        /// </summary>
        /// <returns>雜湊碼</returns>
        public override int GetHashCode()
        {
            // The hash comes from Seqnum alone, which keeps it consistent with Equals for hashed
            // collections.
            return Seqnum.GetHashCode();
        }

        /// <summary>
        /// 把 list of model 轉成 list of Json Model
        /// </summary>
        /// <param name="models">Model</param>
        /// <returns>List of Json Model</returns>
        public static List<EDC_810SACJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_810SAC> models)
        {
            List<EDC_810SACJsonModel> jsonModels = new List<EDC_810SACJsonModel>();
            // A null input list yields an empty list rather than null.
            if(models != null)
            {
                foreach(Zenlavo.Model.Common.EDC_810SAC edc_810sac in models)
                {
                    // Each element goes through the public constructor, so a null element becomes
                    // a default-filled entry and the input order is kept.
                    jsonModels.Add(new EDC_810SACJsonModel(edc_810sac));
                }
            }
            return jsonModels;
        }
    }
}
