/*
 * Moves a WoLine row between the model and JSON with the same sixteen fields as WOLineQJsonModel.
 * Here Qty and Rate are plain doubles and Units defaults to empty text. The constructor copies
 * from a WoLine. GenerateModel fetches the row by SeqNum through WoLine.Get, creates a new WoLine
 * if none comes back, and writes every field onto it. Equality and hashing use SeqNum, and
 * ToJsonModel wraps a list one entry per element.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject(MemberSerialization.OptIn)]
    public class WoLineJsonModel
    {
        #region Constructors

        /// <summary>
        /// Qty and Rate start at zero, so JSON that omits them yields zero rather than null. Units
        /// starts empty here, whereas WOLineQJsonModel starts it as null.
        /// </summary>
        [JsonConstructor]
        private WoLineJsonModel()
        {
            this.Inv_Num = "";
            this.Line_Num = 0;
            this.Area = "";
            this.WoLineNum = 0;
            this.Qty = 0;
            this.Style = "";
            this.Units = "";
            this.Pr_Code = "";
            this.Rate = 0;
            this.Color = "";
            this.InventNum = "";
            this.SeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// The private constructor runs first, so a null WoLine gives a model with a zero SeqNum
        /// and empty text fields.
        /// </summary>
        public WoLineJsonModel(WoLine woline)
            : this()
        {
            if (woline != null)
            {
                this.Inv_Num = woline.Inv_Num;
                this.Line_Num = woline.Line_Num;
                this.Area = woline.Area;
                this.WoLineNum = woline.WoLineNum;
                this.Qty = woline.Qty;
                this.Style = woline.Style;
                this.Units = woline.Units;
                this.Pr_Code = woline.Pr_Code;
                this.Rate = woline.Rate;
                this.Color = woline.Color;
                this.InventNum = woline.InventNum;
                this.SeqNum = woline.SeqNum;
                this.InsertedBy = woline.InsertedBy;
                this.InsertedDateTime = woline.InsertedDateTime;
                this.LastChangedBy = woline.LastChangedBy;
                this.LastChangedDateTime = woline.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties\Attributes

        [JsonProperty]
        public string Inv_Num { get; set; }
        /// <summary>
        /// Line_Num and WoLineNum are short. GenerateModel hands them to WoLine as is, and the JSON
        /// reader rejects numbers beyond the short range.
        /// </summary>
        [JsonProperty]
        public short Line_Num { get; set; }
        [JsonProperty]
        public string Area { get; set; }
        [JsonProperty]
        public short WoLineNum { get; set; }
        /// <summary>
        /// A JSON null for Qty cannot be stored in a double, so such a payload fails to deserialize
        /// rather than arriving as zero.
        /// </summary>
        [JsonProperty]
        public double Qty { get; set; }
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public string Pr_Code { get; set; }
        [JsonProperty]
        public double Rate { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        [JsonProperty]
        public string InventNum { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Json Conversions

        /// <summary>
        /// Returns the looked-up row with its fields replaced. When the lookup returns null, it
        /// returns a new WoLine given this model's SeqNum.
        /// </summary>
        public WoLine GenerateModel()
        {
            WoLine woline = WoLine.Get(this.SeqNum);
            if (woline == null)
            {
                woline = new WoLine();
            }
            woline.Inv_Num = this.Inv_Num;
            woline.Line_Num = this.Line_Num;
            woline.Area = this.Area;
            woline.WoLineNum = this.WoLineNum;
            woline.Qty = this.Qty;
            woline.Style = this.Style;
            woline.Units = this.Units;
            woline.Pr_Code = this.Pr_Code;
            woline.Rate = this.Rate;
            woline.Color = this.Color;
            woline.InventNum = this.InventNum;
            woline.SeqNum = this.SeqNum;
            woline.InsertedBy = this.InsertedBy;
            woline.InsertedDateTime = this.InsertedDateTime;
            woline.LastChangedBy = this.LastChangedBy;
            woline.LastChangedDateTime = this.LastChangedDateTime;
            return woline;
        }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return "WoLineJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum decides equality, so two default models compare equal.
            return (obj != null && obj is WoLineJsonModel && ((WoLineJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Null input gives an empty list. Null elements still produce default models, so the count
        /// is kept.
        /// </summary>
        public static List<WoLineJsonModel> ToJsonModel(List<WoLine> models)
        {
            List<WoLineJsonModel> retList = new List<WoLineJsonModel>();

            if (models != null)
            {
                foreach (WoLine model in models)
                {
                    retList.Add(new WoLineJsonModel(model));
                }
            }

            return retList;
        }

        #endregion
    }
}
