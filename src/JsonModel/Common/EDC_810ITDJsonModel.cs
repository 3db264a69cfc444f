/*
 * Carries one ITD record of the EDI 810 upload between the Zenlavo.Model.Common.EDC_810ITD model
 * and JSON handled by Newtonsoft.Json. Data comes in one of two ways: the public constructor
 * copies every field from a model, or Newtonsoft deserialization calls the private constructor to
 * preset defaults and then fills the properties found in the JSON. GenerateModel sends the data
 * back the other way. It reuses the model that EDC_810ITD.Get returns for Seqnum, or builds a new
 * one, and overwrites all of its fields. Equality and hashing rest on Seqnum alone, and
 * ToJsonModel converts a whole model list in its original order.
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
    public class EDC_810ITDJsonModel
    {
        /// <summary>
        /// 建構子
        /// </summary>
        [JsonConstructor]
        private EDC_810ITDJsonModel()
        {
            // Newtonsoft calls this constructor because of [JsonConstructor], so these values are
            // kept for any property the JSON leaves out: a missing string stays "" rather than
            // null, and a missing number stays 0.
            Seqnum = 0;
            HeaderSeqNum = 0;
            ITD_1 = "";
            ITD_2 = "";
            ITD_3 = 0.0F;
            ITD_4 = "";
            ITD_5 = 0;
            ITD_6 = "";
            ITD_7 = 0;
            ITD_8 = 0.0F;
            ITD_12 = "";
            InsertedBy = "";
            // Audit timestamps start as null, not as a date, so a record with no timestamp can be
            // told apart from any real time.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="edc_810itd">EDC_810ITD</param>
        public EDC_810ITDJsonModel(Zenlavo.Model.Common.EDC_810ITD edc_810itd)
            : this()
        {
            // A null model leaves the object with the defaults set by the chained private
            // constructor, so Seqnum is 0 and ITD_1 is "", and nothing is thrown.
            if(edc_810itd != null)
            {
                // Each value is copied as it is, so a null string on the model replaces the ""
                // default with null.
                Seqnum = edc_810itd.Seqnum;
                HeaderSeqNum = edc_810itd.HeaderSeqNum;
                ITD_1 = edc_810itd.ITD_1;
                ITD_2 = edc_810itd.ITD_2;
                ITD_3 = edc_810itd.ITD_3;
                ITD_4 = edc_810itd.ITD_4;
                ITD_5 = edc_810itd.ITD_5;
                ITD_6 = edc_810itd.ITD_6;
                ITD_7 = edc_810itd.ITD_7;
                ITD_8 = edc_810itd.ITD_8;
                ITD_12 = edc_810itd.ITD_12;
                InsertedBy = edc_810itd.InsertedBy;
                InsertedDateTime = edc_810itd.InsertedDateTime;
                LastChangedBy = edc_810itd.LastChangedBy;
                LastChangedDateTime = edc_810itd.LastChangedDateTime;
            }
        }

        #region 屬性

        /// <summary>
        /// Seqnum，取得或設定Seqnum
        /// </summary>
        [JsonProperty]
        public int Seqnum { get; set; }
        /// <summary>
        /// 表頭流水號，取得或設定表頭流水號
        /// </summary>
        [JsonProperty]
        public int HeaderSeqNum { get; set; }
        /// <summary>
        /// 取得或設定ITD_1
        /// </summary>
        [JsonProperty]
        public string ITD_1 { get; set; }
        /// <summary>
        /// 取得或設定ITD_2
        /// </summary>
        [JsonProperty]
        public string ITD_2 { get; set; }
        /// <summary>
        /// 取得或設定ITD_3
        /// </summary>
        [JsonProperty]
        public float ITD_3 { get; set; }
        /// <summary>
        /// 取得或設定ITD_4
        /// </summary>
        [JsonProperty]
        public string ITD_4 { get; set; }
        /// <summary>
        /// 取得或設定ITD_5
        /// </summary>
        [JsonProperty]
        public int ITD_5 { get; set; }
        /// <summary>
        /// 取得或設定ITD_6
        /// </summary>
        [JsonProperty]
        public string ITD_6 { get; set; }
        /// <summary>
        /// 取得或設定ITD_7
        /// </summary>
        [JsonProperty]
        public int ITD_7 { get; set; }
        /// <summary>
        /// 取得或設定ITD_8
        /// </summary>
        [JsonProperty]
        public float ITD_8 { get; set; }
        /// <summary>
        /// 取得或設定ITD_12
        /// </summary>
        [JsonProperty]
        public string ITD_12 { get; set; }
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
        /// <returns>EDC_810ITD</returns>
        public Zenlavo.Model.Common.EDC_810ITD GenerateModel()
        {
            // The lookup comes first so that an existing model instance is updated rather than
            // replaced; with Seqnum 12, Get receives 12, and any object it returns has its fields
            // overwritten below.
            Zenlavo.Model.Common.EDC_810ITD md_edc_810itd = Zenlavo.Model.Common.EDC_810ITD.Get(Seqnum);
            if(md_edc_810itd == null)
            {
                // When Get yields nothing, a new model is built; Seqnum is still assigned below,
                // so the new object carries the JSON's number.
                md_edc_810itd = new Zenlavo.Model.Common.EDC_810ITD();
            }
            md_edc_810itd.Seqnum = Seqnum;
            md_edc_810itd.HeaderSeqNum = HeaderSeqNum;
            md_edc_810itd.ITD_1 = ITD_1;
            md_edc_810itd.ITD_2 = ITD_2;
            md_edc_810itd.ITD_3 = ITD_3;
            md_edc_810itd.ITD_4 = ITD_4;
            md_edc_810itd.ITD_5 = ITD_5;
            md_edc_810itd.ITD_6 = ITD_6;
            md_edc_810itd.ITD_7 = ITD_7;
            md_edc_810itd.ITD_8 = ITD_8;
            md_edc_810itd.ITD_12 = ITD_12;
            // The audit fields are copied as well, so whatever the JSON held, including null
            // dates, overwrites the values the looked-up model had.
            md_edc_810itd.InsertedBy = InsertedBy;
            md_edc_810itd.InsertedDateTime = InsertedDateTime;
            md_edc_810itd.LastChangedBy = LastChangedBy;
            md_edc_810itd.LastChangedDateTime = LastChangedDateTime;
            return md_edc_810itd;
        }

        /// <summary>
        /// 傳回字串
        /// </summary>
        /// <returns>字串</returns>
        public override string ToString()
        {
            // Only the fixed type name is returned; no field value, not even Seqnum, shows in the
            // text.
            return "EDC_810ITDJsonModel";
        }

        /// <summary>
        /// 傳回是否相同
        /// </summary>
        /// <param name="obj">物件</param>
        /// <returns>是否相同</returns>
        public override bool Equals(object obj)
        {
            // Two instances with Seqnum 5 are equal even if every ITD field differs; null or an
            // object of another type is never equal.
            return obj != null && obj is EDC_810ITDJsonModel && ((EDC_810ITDJsonModel)obj).Seqnum == Seqnum;
        }

        /// <summary>
        /// 若 Equals 方法已被覆寫，則 GetHashCode 方法也必須會被覆寫
        /// </summary>
        /// <returns>雜湊碼</returns>
        public override int GetHashCode()
        {
            // Only Seqnum is hashed, which matches Equals, so objects that are equal also hash
            // alike in a Dictionary or HashSet.
            return Seqnum.GetHashCode();
        }

        /// <summary>
        /// 把 list of model 轉成 list of Json Model
        /// </summary>
        /// <param name="models">Model</param>
        /// <returns>List of Json Model</returns>
        public static List<EDC_810ITDJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_810ITD> models)
        {
            List<EDC_810ITDJsonModel> jsonModels = new List<EDC_810ITDJsonModel>();
            // A null list gives back an empty list, never null.
            if(models != null)
            {
                foreach(Zenlavo.Model.Common.EDC_810ITD edc_810itd in models)
                {
                    // A null element still yields an entry, filled with defaults by the
                    // constructor's null check, and the output keeps the input order.
                    jsonModels.Add(new EDC_810ITDJsonModel(edc_810itd));
                }
            }
            return jsonModels;
        }
    }
}
