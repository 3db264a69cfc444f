/*
 * Carries one detail line of an EDI 855 reply between the Zenlavo.Model.Common.EDC_855Detail model
 * and JSON handled by Newtonsoft.Json. An instance comes either from the public constructor, which
 * copies every field of a model, or from deserialization through the private constructor, which
 * presets defaults before the JSON's properties are applied. GenerateModel goes the other way: it
 * looks up the model by SeqNum through EDC_855Detail.Get, creates one if none comes back, and
 * writes every property onto it. The link to the header row travels in EDC_855Header_SeqNum and is
 * copied both ways without any check. Identity for Equals and GetHashCode is SeqNum alone, and
 * ToJsonModel converts model lists in order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// EDI 855air 訂單回覆鼎新上傳 Detail
    /// </summary>
    [JsonObject]
    public class EDC_855DetailJsonModel
    {
        /// <summary>
        /// 建構子
        /// </summary>
        [JsonConstructor]
        private EDC_855DetailJsonModel()
        {
            // Newtonsoft runs this constructor first during deserialization, so every value set
            // here is the result for a key the JSON omits: 0 for the numbers, "" for the strings
            // and null for the two timestamps.
            SeqNum = 0;
            // The header link defaults to 0, which is also what a detail deserialized without that
            // key will carry into GenerateModel.
            EDC_855Header_SeqNum = 0;
            Inv_Num = "";
            // Lin_Num is a short, so it holds values from -32768 to 32767; its default is 0, the
            // same as the two int keys.
            Lin_Num = 0;
            // Every PO1 string starts as "", so a caller reading a detail built from partial JSON
            // gets an empty string, not null, for any PO1 key left out.
            PO1_1 = "";
            PO1_2 = "";
            PO1_3 = "";
            PO1_4 = "";
            PO1_6 = "";
            PO1_7 = "";
            PO1_8 = "";
            PO1_9 = "";
            PO1_10 = "";
            PO1_11 = "";
            PO1_12 = "";
            PO1_13 = "";
            PO1_16 = "";
            PO1_17 = "";
            PO1_18 = "";
            PO1_19 = "";
            PO1_20 = "";
            PO1_21 = "";
            PO1_22 = "";
            PO1_23 = "";
            PO1_24 = "";
            PO1_25 = "";
            // The MEA values keep their WD and LN suffixes as separate properties, each defaulting
            // to "", and are never combined or parsed here; they stay strings throughout.
            MEA_02_WD = "";
            MEA_03_WD = "";
            MEA_04_WD = "";
            MEA_06_WD = "";
            MEA_02_LN = "";
            MEA_03_LN = "";
            MEA_04_LN = "";
            MEA_06_LN = "";
            // The PID values with the TRN suffix and those with the 73 suffix are kept as separate
            // properties in the same way, each starting as "".
            PID_01_TRN = "";
            PID_02_TRN = "";
            PID_05_TRN = "";
            PID_01_73 = "";
            PID_02_73 = "";
            PID_05_73 = "";
            // The ACK values also default to empty strings; no code here reads or checks them.
            ACK_1 = "";
            ACK_4 = "";
            ACK_5 = "";
            ACK_7 = "";
            ACK_8 = "";
            // The audit fields follow the same pattern as the other files, with empty names and
            // null dates, so absent audit data stays distinguishable from a real entry.
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }


        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="edc_855detail">EDC_855Detail</param>
        public EDC_855DetailJsonModel(Zenlavo.Model.Common.EDC_855Detail edc_855detail)
            : this()
        {
            // A null detail does not throw; the chained private constructor has already run, so
            // the result is a default-filled object with SeqNum 0.
            if(edc_855detail != null)
            {
                // Values are assigned straight from the model, so any null string there overwrites
                // the "" default with null, and the JSON produced later shows that null.
                SeqNum = edc_855detail.SeqNum;
                EDC_855Header_SeqNum = edc_855detail.EDC_855Header_SeqNum;
                Inv_Num = edc_855detail.Inv_Num;
                // Lin_Num is copied with no conversion or range check.
                Lin_Num = edc_855detail.Lin_Num;
                PO1_1 = edc_855detail.PO1_1;
                PO1_2 = edc_855detail.PO1_2;
                PO1_3 = edc_855detail.PO1_3;
                PO1_4 = edc_855detail.PO1_4;
                PO1_6 = edc_855detail.PO1_6;
                PO1_7 = edc_855detail.PO1_7;
                PO1_8 = edc_855detail.PO1_8;
                PO1_9 = edc_855detail.PO1_9;
                PO1_10 = edc_855detail.PO1_10;
                PO1_11 = edc_855detail.PO1_11;
                PO1_12 = edc_855detail.PO1_12;
                PO1_13 = edc_855detail.PO1_13;
                PO1_16 = edc_855detail.PO1_16;
                PO1_17 = edc_855detail.PO1_17;
                PO1_18 = edc_855detail.PO1_18;
                PO1_19 = edc_855detail.PO1_19;
                PO1_20 = edc_855detail.PO1_20;
                PO1_21 = edc_855detail.PO1_21;
                PO1_22 = edc_855detail.PO1_22;
                PO1_23 = edc_855detail.PO1_23;
                PO1_24 = edc_855detail.PO1_24;
                PO1_25 = edc_855detail.PO1_25;
                MEA_02_WD = edc_855detail.MEA_02_WD;
                MEA_03_WD = edc_855detail.MEA_03_WD;
                MEA_04_WD = edc_855detail.MEA_04_WD;
                MEA_06_WD = edc_855detail.MEA_06_WD;
                MEA_02_LN = edc_855detail.MEA_02_LN;
                MEA_03_LN = edc_855detail.MEA_03_LN;
                MEA_04_LN = edc_855detail.MEA_04_LN;
                MEA_06_LN = edc_855detail.MEA_06_LN;
                PID_01_TRN = edc_855detail.PID_01_TRN;
                PID_02_TRN = edc_855detail.PID_02_TRN;
                PID_05_TRN = edc_855detail.PID_05_TRN;
                PID_01_73 = edc_855detail.PID_01_73;
                PID_02_73 = edc_855detail.PID_02_73;
                PID_05_73 = edc_855detail.PID_05_73;
                ACK_1 = edc_855detail.ACK_1;
                ACK_4 = edc_855detail.ACK_4;
                ACK_5 = edc_855detail.ACK_5;
                ACK_7 = edc_855detail.ACK_7;
                ACK_8 = edc_855detail.ACK_8;
                // The audit fields are copied like the data fields, so a serialized detail reports
                // the model's own insert and change records.
                InsertedBy = edc_855detail.InsertedBy;
                InsertedDateTime = edc_855detail.InsertedDateTime;
                LastChangedBy = edc_855detail.LastChangedBy;
                LastChangedDateTime = edc_855detail.LastChangedDateTime;
            }
        }

        #region 屬性

        /// <summary>
        /// 流水號，取得或設定流水號
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// EDC_855Header_SeqNum，取得或設定EDC_855Header_SeqNum
        /// </summary>
        [JsonProperty]
        public int EDC_855Header_SeqNum { get; set; }
        /// <summary>
        /// Inv_Num，取得或設定Inv_Num
        /// </summary>
        [JsonProperty]
        public string Inv_Num { get; set; }
        /// <summary>
        /// Lin_Num，取得或設定Lin_Num
        /// </summary>
        [JsonProperty]
        public short Lin_Num { get; set; }
        /// <summary>
        /// 取得或設定PO1_1
        /// </summary>
        [JsonProperty]
        public string PO1_1 { get; set; }
        /// <summary>
        /// 取得或設定PO1_2
        /// </summary>
        [JsonProperty]
        public string PO1_2 { get; set; }
        /// <summary>
        /// 取得或設定PO1_3
        /// </summary>
        [JsonProperty]
        public string PO1_3 { get; set; }
        /// <summary>
        /// 取得或設定PO1_4
        /// </summary>
        [JsonProperty]
        public string PO1_4 { get; set; }
        /// <summary>
        /// 取得或設定PO1_6
        /// </summary>
        [JsonProperty]
        public string PO1_6 { get; set; }
        /// <summary>
        /// 取得或設定PO1_7
        /// </summary>
        [JsonProperty]
        public string PO1_7 { get; set; }
        /// <summary>
        /// 取得或設定PO1_8
        /// </summary>
        [JsonProperty]
        public string PO1_8 { get; set; }
        /// <summary>
        /// 取得或設定PO1_9
        /// </summary>
        [JsonProperty]
        public string PO1_9 { get; set; }
        /// <summary>
        /// 取得或設定PO1_10
        /// </summary>
        [JsonProperty]
        public string PO1_10 { get; set; }
        /// <summary>
        /// 取得或設定PO1_11
        /// </summary>
        [JsonProperty]
        public string PO1_11 { get; set; }
        /// <summary>
        /// 取得或設定PO1_12
        /// </summary>
        [JsonProperty]
        public string PO1_12 { get; set; }
        /// <summary>
        /// 取得或設定PO1_13
        /// </summary>
        [JsonProperty]
        public string PO1_13 { get; set; }
        /// <summary>
        /// 取得或設定PO1_16
        /// </summary>
        [JsonProperty]
        public string PO1_16 { get; set; }
        /// <summary>
        /// 取得或設定PO1_17
        /// </summary>
        [JsonProperty]
        public string PO1_17 { get; set; }
        /// <summary>
        /// 取得或設定PO1_18
        /// </summary>
        [JsonProperty]
        public string PO1_18 { get; set; }
        /// <summary>
        /// 取得或設定PO1_19
        /// </summary>
        [JsonProperty]
        public string PO1_19 { get; set; }
        /// <summary>
        /// 取得或設定PO1_20
        /// </summary>
        [JsonProperty]
        public string PO1_20 { get; set; }
        /// <summary>
        /// 取得或設定PO1_21
        /// </summary>
        [JsonProperty]
        public string PO1_21 { get; set; }
        /// <summary>
        /// 取得或設定PO1_22
        /// </summary>
        [JsonProperty]
        public string PO1_22 { get; set; }
        /// <summary>
        /// 取得或設定PO1_23
        /// </summary>
        [JsonProperty]
        public string PO1_23 { get; set; }
        /// <summary>
        /// 取得或設定PO1_24
        /// </summary>
        [JsonProperty]
        public string PO1_24 { get; set; }
        /// <summary>
        /// 取得或設定PO1_25
        /// </summary>
        [JsonProperty]
        public string PO1_25 { get; set; }
        /// <summary>
        /// 取得或設定MEA_02_WD
        /// </summary>
        [JsonProperty]
        public string MEA_02_WD { get; set; }
        /// <summary>
        /// 取得或設定MEA_03_WD
        /// </summary>
        [JsonProperty]
        public string MEA_03_WD { get; set; }
        /// <summary>
        /// 取得或設定MEA_04_WD
        /// </summary>
        [JsonProperty]
        public string MEA_04_WD { get; set; }
        /// <summary>
        /// 取得或設定MEA_06_WD
        /// </summary>
        [JsonProperty]
        public string MEA_06_WD { get; set; }
        /// <summary>
        /// 取得或設定MEA_02_LN
        /// </summary>
        [JsonProperty]
        public string MEA_02_LN { get; set; }
        /// <summary>
        /// 取得或設定MEA_03_LN
        /// </summary>
        [JsonProperty]
        public string MEA_03_LN { get; set; }
        /// <summary>
        /// 取得或設定MEA_04_LN
        /// </summary>
        [JsonProperty]
        public string MEA_04_LN { get; set; }
        /// <summary>
        /// 取得或設定MEA_06_LN
        /// </summary>
        [JsonProperty]
        public string MEA_06_LN { get; set; }
        /// <summary>
        /// 取得或設定PID_01_TRN
        /// </summary>
        [JsonProperty]
        public string PID_01_TRN { get; set; }
        /// <summary>
        /// 取得或設定PID_02_TRN
        /// </summary>
        [JsonProperty]
        public string PID_02_TRN { get; set; }
        /// <summary>
        /// 取得或設定PID_05_TRN
        /// </summary>
        [JsonProperty]
        public string PID_05_TRN { get; set; }
        /// <summary>
        /// 取得或設定PID_01_73
        /// </summary>
        [JsonProperty]
        public string PID_01_73 { get; set; }
        /// <summary>
        /// 取得或設定PID_02_73
        /// </summary>
        [JsonProperty]
        public string PID_02_73 { get; set; }
        /// <summary>
        /// 取得或設定PID_05_73
        /// </summary>
        [JsonProperty]
        public string PID_05_73 { get; set; }
        /// <summary>
        /// 取得或設定ACK_1
        /// </summary>
        [JsonProperty]
        public string ACK_1 { get; set; }
        /// <summary>
        /// 取得或設定ACK_4
        /// </summary>
        [JsonProperty]
        public string ACK_4 { get; set; }
        /// <summary>
        /// 取得或設定ACK_5
        /// </summary>
        [JsonProperty]
        public string ACK_5 { get; set; }
        /// <summary>
        /// 取得或設定ACK_7
        /// </summary>
        [JsonProperty]
        public string ACK_7 { get; set; }
        /// <summary>
        /// 取得或設定ACK_8
        /// </summary>
        [JsonProperty]
        public string ACK_8 { get; set; }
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
        /// <returns>EDC_855Detail</returns>
        public Zenlavo.Model.Common.EDC_855Detail GenerateModel()
        {
            // The lookup by SeqNum comes first so an existing instance is reused; with SeqNum 40,
            // Get(40) is asked, and any model it returns has every field replaced below, even
            // fields the JSON left at their defaults.
            Zenlavo.Model.Common.EDC_855Detail md_edc_855detail = Zenlavo.Model.Common.EDC_855Detail.Get(SeqNum);
            if(md_edc_855detail == null)
            {
                // When Get finds nothing, a new model is built, and the assignment that follows
                // stamps it with the JSON's SeqNum.
                md_edc_855detail = new Zenlavo.Model.Common.EDC_855Detail();
            }
            // Writing SeqNum back keeps the key on a freshly created model; on a fetched one it
            // sets the same value Get was called with.
            md_edc_855detail.SeqNum = SeqNum;
            // The header number is taken from the JSON as is, so it can point a fetched detail at
            // a different header than before.
            md_edc_855detail.EDC_855Header_SeqNum = EDC_855Header_SeqNum;
            md_edc_855detail.Inv_Num = Inv_Num;
            md_edc_855detail.Lin_Num = Lin_Num;
            md_edc_855detail.PO1_1 = PO1_1;
            md_edc_855detail.PO1_2 = PO1_2;
            md_edc_855detail.PO1_3 = PO1_3;
            md_edc_855detail.PO1_4 = PO1_4;
            md_edc_855detail.PO1_6 = PO1_6;
            md_edc_855detail.PO1_7 = PO1_7;
            md_edc_855detail.PO1_8 = PO1_8;
            md_edc_855detail.PO1_9 = PO1_9;
            md_edc_855detail.PO1_10 = PO1_10;
            md_edc_855detail.PO1_11 = PO1_11;
            md_edc_855detail.PO1_12 = PO1_12;
            md_edc_855detail.PO1_13 = PO1_13;
            md_edc_855detail.PO1_16 = PO1_16;
            md_edc_855detail.PO1_17 = PO1_17;
            md_edc_855detail.PO1_18 = PO1_18;
            md_edc_855detail.PO1_19 = PO1_19;
            md_edc_855detail.PO1_20 = PO1_20;
            md_edc_855detail.PO1_21 = PO1_21;
            md_edc_855detail.PO1_22 = PO1_22;
            md_edc_855detail.PO1_23 = PO1_23;
            md_edc_855detail.PO1_24 = PO1_24;
            md_edc_855detail.PO1_25 = PO1_25;
            md_edc_855detail.MEA_02_WD = MEA_02_WD;
            md_edc_855detail.MEA_03_WD = MEA_03_WD;
            md_edc_855detail.MEA_04_WD = MEA_04_WD;
            md_edc_855detail.MEA_06_WD = MEA_06_WD;
            md_edc_855detail.MEA_02_LN = MEA_02_LN;
            md_edc_855detail.MEA_03_LN = MEA_03_LN;
            md_edc_855detail.MEA_04_LN = MEA_04_LN;
            md_edc_855detail.MEA_06_LN = MEA_06_LN;
            md_edc_855detail.PID_01_TRN = PID_01_TRN;
            md_edc_855detail.PID_02_TRN = PID_02_TRN;
            md_edc_855detail.PID_05_TRN = PID_05_TRN;
            md_edc_855detail.PID_01_73 = PID_01_73;
            md_edc_855detail.PID_02_73 = PID_02_73;
            md_edc_855detail.PID_05_73 = PID_05_73;
            md_edc_855detail.ACK_1 = ACK_1;
            md_edc_855detail.ACK_4 = ACK_4;
            md_edc_855detail.ACK_5 = ACK_5;
            md_edc_855detail.ACK_7 = ACK_7;
            md_edc_855detail.ACK_8 = ACK_8;
            // The audit values from the JSON overwrite the model's own, so a JSON body without
            // them clears InsertedBy to "" and the dates to null.
            md_edc_855detail.InsertedBy = InsertedBy;
            md_edc_855detail.InsertedDateTime = InsertedDateTime;
            md_edc_855detail.LastChangedBy = LastChangedBy;
            md_edc_855detail.LastChangedDateTime = LastChangedDateTime;
            // The same instance Get returned, or the new one, is handed back.
            return md_edc_855detail;
        }

        /// <summary>
        /// 傳回字串
        /// </summary>
        /// <returns>字串</returns>
        public override string ToString()
        {
            // Only the fixed type name is returned, so logs show no line data.
            return "EDC_855DetailJsonModel";
        }

        /// <summary>
        /// 傳回是否相同
        /// </summary>
        /// <param name="obj">物件</param>
        /// <returns>是否相同</returns>
        public override bool Equals(object obj)
        {
            // Only SeqNum is compared: two details with SeqNum 9 are equal even if their Inv_Num
            // and PO1 values differ, and null or another type is never equal.
            return obj != null && obj is EDC_855DetailJsonModel && ((EDC_855DetailJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// 若 Equals 方法已被覆寫，則 GetHashCode 方法也必須會被覆寫
        /// </summary>
        /// <returns>雜湊碼</returns>
        public override int GetHashCode()
        {
            // The hash comes from SeqNum alone, which matches Equals, so equal details land
            // together in hashed collections.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// 把 list of model 轉成 list of Json Model
        /// </summary>
        /// <param name="models">Model</param>
        /// <returns>List of Json Model</returns>
        public static List<EDC_855DetailJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDC_855Detail> models)
        {
            List<EDC_855DetailJsonModel> jsonModels = new List<EDC_855DetailJsonModel>();
            // A null list returns an empty list, so callers can always iterate the result.
            if(models != null)
            {
                foreach(Zenlavo.Model.Common.EDC_855Detail edc_855detail in models)
                {
                    // Each element goes through the public constructor, so a null entry becomes a
                    // default-filled detail rather than a null item.
                    jsonModels.Add(new EDC_855DetailJsonModel(edc_855detail));
                }
            }
            // The new list is as long as the input and in the same order.
            return jsonModels;
        }
    }
}
