/*
 * Moves a WOLineQ row between the model and JSON. The constructor copies every field.
 * GenerateModel looks the row up by SeqNum with WOLineQ.Get, falls back to a new WOLineQ, and
 * overwrites all sixteen fields from this model. Qty, Rate and Units may be null here, unlike in
 * WoLineJsonModel, whose defaults are zero and empty text. Equality, hashing and the list helper
 * follow the same SeqNum-keyed pattern as the other models.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject(MemberSerialization.OptIn)]
    public class WOLineQJsonModel
    {
        #region Constructors

        /// <summary>
        /// Qty, Rate and Units start as null rather than zero or empty text, so a missing value can
        /// be told apart from a real zero. Anyone reading them must handle null.
        /// </summary>
        [JsonConstructor]
        private WOLineQJsonModel()
        {
            this.Inv_Num = "";
            this.Line_Num = 0;
            this.Area = "";
            this.WoLineNum = 0;
            this.Qty = null;
            this.Style = "";
            this.Units = null;
            this.Pr_Code = "";
            this.Rate = null;
            this.Color = "";
            this.InventNum = "";
            this.SeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null row leaves every default in place, including a SeqNum of zero.
        /// </summary>
        public WOLineQJsonModel(WOLineQ wolineq)
            : this()
        {
            if (wolineq != null)
            {
                this.Inv_Num = wolineq.Inv_Num;
                this.Line_Num = wolineq.Line_Num;
                this.Area = wolineq.Area;
                this.WoLineNum = wolineq.WoLineNum;
                this.Qty = wolineq.Qty;
                this.Style = wolineq.Style;
                this.Units = wolineq.Units;
                this.Pr_Code = wolineq.Pr_Code;
                this.Rate = wolineq.Rate;
                this.Color = wolineq.Color;
                this.InventNum = wolineq.InventNum;
                this.SeqNum = wolineq.SeqNum;
                this.InsertedBy = wolineq.InsertedBy;
                this.InsertedDateTime = wolineq.InsertedDateTime;
                this.LastChangedBy = wolineq.LastChangedBy;
                this.LastChangedDateTime = wolineq.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties\Attributes

        [JsonProperty]
        public string Inv_Num { get; set; }
        /// <summary>
        /// Line_Num and WoLineNum are short, so JSON numbers outside -32768 to 32767 cannot be read
        /// into them.
        /// </summary>
        [JsonProperty]
        public short Line_Num { get; set; }
        [JsonProperty]
        public string Area { get; set; }
        [JsonProperty]
        public short WoLineNum { get; set; }
        /// <summary>
        /// Qty is nullable in both directions. GenerateModel assigns it to WOLineQ.Qty without a
        /// cast, so a JSON null reaches the row as null.
        /// </summary>
        [JsonProperty]
        public double? Qty { get; set; }
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public string Pr_Code { get; set; }
        [JsonProperty]
        public double? Rate { get; set; }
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
        /// The fetched row is edited and returned. SeqNum is written back even on a new row, so an
        /// unknown SeqNum carries over to the new object unchanged.
        /// </summary>
        public WOLineQ GenerateModel()
        {
            WOLineQ wolineq = WOLineQ.Get(this.SeqNum);
            if (wolineq == null)
            {
                wolineq = new WOLineQ();
            }
            wolineq.Inv_Num = this.Inv_Num;
            wolineq.Line_Num = this.Line_Num;
            wolineq.Area = this.Area;
            wolineq.WoLineNum = this.WoLineNum;
            wolineq.Qty = this.Qty;
            wolineq.Style = this.Style;
            wolineq.Units = this.Units;
            wolineq.Pr_Code = this.Pr_Code;
            wolineq.Rate = this.Rate;
            wolineq.Color = this.Color;
            wolineq.InventNum = this.InventNum;
            wolineq.SeqNum = this.SeqNum;
            wolineq.InsertedBy = this.InsertedBy;
            wolineq.InsertedDateTime = this.InsertedDateTime;
            wolineq.LastChangedBy = this.LastChangedBy;
            wolineq.LastChangedDateTime = this.LastChangedDateTime;
            return wolineq;
        }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return "WOLineQJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality ignores Inv_Num and the line numbers; only SeqNum decides.
            return (obj != null && obj is WOLineQJsonModel && ((WOLineQJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns an empty list for null input and one entry per element otherwise. Null elements
        /// become default-valued models.
        /// </summary>
        public static List<WOLineQJsonModel> ToJsonModel(List<WOLineQ> models)
        {
            List<WOLineQJsonModel> retList = new List<WOLineQJsonModel>();

            if (models != null)
            {
                foreach (WOLineQ model in models)
                {
                    retList.Add(new WOLineQJsonModel(model));
                }
            }

            return retList;
        }

        #endregion
    }
}
