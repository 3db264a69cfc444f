/*
 * Carries one ChkPrt record between the model and JSON with Newtonsoft.Json. The constructor and
 * ToJsonModel copy model values out, and GenerateModel copies them back onto the stored record
 * found by SeqNum or onto a new one. Every property is copied unchanged in both directions, and
 * the two Zenlavo Date fields use ZenlavoDateConverter.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ChkPrtJsonModel
       
    {
        #region Constructor

        /// <summary>
        /// Newtonsoft.Json uses this constructor on deserialization, and the public constructor
        /// chains to it. Anything missing from the JSON or from a null source keeps these defaults:
        /// PAY_TO, CHK_NUM and the two amounts start as null, while SUPPLIER and INV_NUM start
        /// empty.
        /// </summary>
        [JsonConstructor]
        private ChkPrtJsonModel()
        {
            SUPPLIER = "";
            INV_NUM = "";
            PAY_TO = null;
            CHK_NUM = null;
            DISCAMT = null;
            AMTTOPAY = null;
            DUE_DATE = null;
            INV_DATE = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SeqNum = 0;
            APSeqNum = 0;
        }

        /// <summary>
        /// A null chkprt leaves the defaults in place instead of throwing.
        /// </summary>
        public ChkPrtJsonModel(ChkPrt chkprt) : this()
        {
            if (chkprt != null)
            {
                SUPPLIER = chkprt.SUPPLIER;
                INV_NUM = chkprt.INV_NUM;
                PAY_TO = chkprt.PAY_TO;
                CHK_NUM = chkprt.CHK_NUM;
                DISCAMT = chkprt.DISCAMT;
                AMTTOPAY = chkprt.AMTTOPAY;
                DUE_DATE = chkprt.DUE_DATE;
                INV_DATE = chkprt.INV_DATE;
                InsertedBy = chkprt.InsertedBy;
                InsertedDateTime = chkprt.InsertedDateTime;
                LastChangedBy = chkprt.LastChangedBy;
                LastChangedDateTime = chkprt.LastChangedDateTime;
                SeqNum = chkprt.SeqNum;
                APSeqNum = chkprt.APSeqNum;
            }
        }

        #endregion Constructor


        [JsonProperty]
        public string SUPPLIER
        { get; set; }

        [JsonProperty]
        public string INV_NUM
        { get; set; }

        [JsonProperty]
        public string PAY_TO
        { get; set; }

        [JsonProperty]
        public string CHK_NUM
        { get; set; }

        [JsonProperty]
        public double? DISCAMT
        { get; set; }

        [JsonProperty]
        public double? AMTTOPAY
        { get; set; }

        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Date DUE_DATE
        { get; set; }

        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Date INV_DATE
        { get; set; }

        [JsonProperty]
        public string InsertedBy
        { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime
        { get; set; }

        [JsonProperty]
        public string LastChangedBy
        { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime
        { get; set; }

        [JsonProperty]
        public int SeqNum
        { get; set; }

        [JsonProperty]
        public int APSeqNum
        { get; set; }


        #region ModelGenerator

        /// <summary>
        /// ChkPrt.Get(SeqNum) finds the stored record, and on null a new ChkPrt is filled instead.
        /// With SeqNum left at its default 0, the result is whatever Get returns for 0, or a fresh
        /// record.
        /// </summary>
        public ChkPrt GenerateModel()
        {
            ChkPrt chkprt = ChkPrt.Get(SeqNum);

            if (chkprt == null)
            {
                chkprt = new ChkPrt();
            }

            chkprt.SUPPLIER = SUPPLIER;
            chkprt.INV_NUM = INV_NUM;
            chkprt.PAY_TO = PAY_TO;
            chkprt.CHK_NUM = CHK_NUM;
            chkprt.DISCAMT = DISCAMT;
            chkprt.AMTTOPAY = AMTTOPAY;
            chkprt.DUE_DATE = DUE_DATE;
            chkprt.INV_DATE = INV_DATE;
            chkprt.InsertedBy = InsertedBy;
            chkprt.InsertedDateTime = InsertedDateTime;
            chkprt.LastChangedBy = LastChangedBy;
            chkprt.LastChangedDateTime = LastChangedDateTime;
            // SeqNum is written back as well, so a new record takes the key that was looked up.
            chkprt.SeqNum = SeqNum;
            chkprt.APSeqNum = APSeqNum;

            return chkprt;
        }

        #endregion ModelGenerator

        public override string ToString()
        {
            return "ChkPrtJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality and the hash both use only the integer SeqNum, so two models left at the
            // default 0 compare equal.
            return obj != null && obj is ChkPrtJsonModel && ((ChkPrtJsonModel)obj).SeqNum== SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #region Static functions

        /// <summary>
        /// A null list gives an empty list. Each element, null included, becomes one model in the
        /// same order.
        /// </summary>
        public static List<ChkPrtJsonModel> ToJsonModel(List<ChkPrt> models)
        {
            List<ChkPrtJsonModel> result = new List<ChkPrtJsonModel>();

            if (models != null)
            {
                foreach (ChkPrt model in models)
                {
                    result.Add(new ChkPrtJsonModel(model));
                }
            }
            return result;
        }

        #endregion Static functions
    }
}
