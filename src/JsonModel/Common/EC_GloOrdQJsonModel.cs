/*
 * Moves EC_GloOrdQ records in and out of JSON through Newtonsoft.Json. Unlike the other models in
 * this namespace, it is keyed by SysID: GenerateModel fetches by SysID, and Equals and GetHashCode
 * compare only SysID, while SeqNum and QSeq are plain copied data. The constructors fill it from a
 * record or from JSON, GenerateModel copies every value back onto a fetched or new record, and
 * ToJsonModel maps whole lists.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Types;
    using Newtonsoft.Json;
    using Zenlavo.JsonModel.Converters;

    [JsonObject]
    public class EC_GloOrdQJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this first and then sets only the JSON's properties, so a payload
        /// without SysID yields SysID 0 and missing amounts stay 0.
        /// </summary>
        [JsonConstructor]
        private EC_GloOrdQJsonModel()
        {
            SysID = 0;
            InvNum = "";
            LineNum = 0;
            ItemNum = "";
            SeqNum = 0;
            CutDed = false;
            QSeq = 0;
            AmtOrd = 0;
            AmtRec = 0;
            AP_InvNum = "";
            AP_Supplier = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() makes a null record produce an all-default object rather than an
        /// exception.
        /// </summary>
        public EC_GloOrdQJsonModel(EC_GloOrdQ ec_gloordq) :
            this()
        {
            if (ec_gloordq != null)
            {
                SysID = ec_gloordq.SysID;
                InvNum = ec_gloordq.InvNum;
                LineNum = ec_gloordq.LineNum;
                ItemNum = ec_gloordq.ItemNum;
                SeqNum = ec_gloordq.SeqNum;
                CutDed = ec_gloordq.CutDed;
                QSeq = ec_gloordq.QSeq;
                AmtOrd = ec_gloordq.AmtOrd;
                AmtRec = ec_gloordq.AmtRec;
                AP_InvNum = ec_gloordq.AP_InvNum;
                AP_Supplier = ec_gloordq.AP_Supplier;
                InsertedBy = ec_gloordq.InsertedBy;
                InsertedDateTime = ec_gloordq.InsertedDateTime;
                LastChangedBy = ec_gloordq.LastChangedBy;
                LastChangedDateTime = ec_gloordq.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SysID { get; set; }

        [JsonProperty]
        public string InvNum { get; set; }

        [JsonProperty]
        public int LineNum { get; set; }

        [JsonProperty]
        public string ItemNum { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public bool CutDed { get; set; }

        [JsonProperty]
        public int QSeq { get; set; }

        /// <summary>
        /// AmtOrd and AmtRec are double, so amounts pass through JSON as binary floating-point
        /// numbers.
        /// </summary>
        [JsonProperty]
        public double AmtOrd { get; set; }

        [JsonProperty]
        public double AmtRec { get; set; }

        [JsonProperty]
        public string AP_InvNum { get; set; }

        [JsonProperty]
        public string AP_Supplier { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public EC_GloOrdQ GenerateModel()
        {
            // SysID, not SeqNum, selects the record. If Get returns null, a new record gets the
            // SysID below, and all fifteen values then overwrite the record's.
            EC_GloOrdQ model = EC_GloOrdQ.Get(SysID);
            if (null == model)
                model = new EC_GloOrdQ();
            model.SysID = SysID;
            model.InvNum = InvNum;
            model.LineNum = LineNum;
            model.ItemNum = ItemNum;
            model.SeqNum = SeqNum;
            model.CutDed = CutDed;
            model.QSeq = QSeq;
            model.AmtOrd = AmtOrd;
            model.AmtRec = AmtRec;
            model.AP_InvNum = AP_InvNum;
            model.AP_Supplier = AP_Supplier;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "EC_GloOrdQJsonModel";
        }

        /// <summary>
        /// Two objects with SysID 7 are equal even if InvNum and LineNum differ; identical SeqNum
        /// values do not make objects equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj is EC_GloOrdQJsonModel)
                && (((EC_GloOrdQJsonModel)obj).SysID == this.SysID);
        }

        /// <summary>
        /// Hashing SysID matches Equals; SysID must stay fixed while the object is in a hash set or
        /// used as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return SysID.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list; entries keep their order and a null entry becomes a
        /// default object.
        /// </summary>
        public static List<EC_GloOrdQJsonModel> ToJsonModel(List<EC_GloOrdQ> models)
        {
            List<EC_GloOrdQJsonModel> modelsJson = new List<EC_GloOrdQJsonModel>();
            if (null != models)
            {
                foreach(EC_GloOrdQ model in models)
                {
                    modelsJson.Add(new EC_GloOrdQJsonModel(model));
                }
            }
            return modelsJson;
        }
    }
}
