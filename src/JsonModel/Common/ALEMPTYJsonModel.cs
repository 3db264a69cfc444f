namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Zenlavo.JsonModel.Converters;
    using Zenlavo.Model;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Types;

    /// <summary>
    /// The ALEMPTYJsonModel class.
    /// </summary>
    [JsonObject]
    public class ALEMPTYJsonModel
    {
        /// <summary>
        /// Constructor of ALEMPTYJsonModel.
        /// </summary>
        [JsonConstructor()]
        private ALEMPTYJsonModel()
        {
            // Json.NET builds through this private constructor, so missing members stay as these
            // defaults. The strings are empty, the numbers and times are zero, and the Dates are
            // null.
            this.Area = "";
            this.Length = 0;
            this.Qty = 0;
            this.TQty = 0;
            this.WoLineNum = 0;
            this.SeqNum = 0;
            this.CreateDate = null;
            this.CreateTime = 0;
            this.CreatorName = "";
            this.LastEditDate = null;
            this.LastEditTime = 0;
            this.LastEditorName = "";
            this.Notes = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Constructor of ALEMPTYJsonModel.
        /// </summary>
        /// <param name="alempty">The ALEMPTY.</param>
        public ALEMPTYJsonModel(ALEMPTY alempty) : this()
        {
            // A null ALEMPTY leaves the defaults, so SeqNum is 0.
            if (alempty != null)
            {
                this.Area = alempty.Area;
                this.Length = alempty.Length;
                this.Qty = alempty.Qty;
                this.TQty = alempty.TQty;
                this.WoLineNum = alempty.WoLineNum;
                // SeqNum is the key used by Equals, GetHashCode and the lookup in GenerateModel,
                // although it is not the first member copied.
                this.SeqNum = alempty.SeqNum;
                this.CreateDate = alempty.CreateDate;
                this.CreateTime = alempty.CreateTime;
                this.CreatorName = alempty.CreatorName;
                this.LastEditDate = alempty.LastEditDate;
                this.LastEditTime = alempty.LastEditTime;
                this.LastEditorName = alempty.LastEditorName;
                this.Notes = alempty.Notes;
                this.InsertedBy = alempty.InsertedBy;
                this.InsertedDateTime = alempty.InsertedDateTime;
                this.LastChangedBy = alempty.LastChangedBy;
                this.LastChangedDateTime = alempty.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Gets or sets the Area value.
        /// </summary>
        [JsonProperty]
        public string Area { get; set; }

        /// <summary>
        /// Gets or sets the Length value.
        /// </summary>
        [JsonProperty]
        public double Length { get; set; }

        /// <summary>
        /// Gets or sets the Qty value.
        /// </summary>
        [JsonProperty]
        public double Qty { get; set; }

        /// <summary>
        /// Gets or sets the TQty value.
        /// </summary>
        [JsonProperty]
        public double TQty { get; set; }

        /// <summary>
        /// Gets or sets the WoLineNum value.
        /// </summary>
        [JsonProperty]
        public int WoLineNum { get; set; }

        /// <summary>
        /// Gets or sets the SeqNum value.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Gets or sets the CreateDate value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date CreateDate { get; set; }

        /// <summary>
        /// Gets or sets the CreateTime value.
        /// </summary>
        [JsonProperty]
        public int CreateTime { get; set; }

        /// <summary>
        /// Gets or sets the CreatorName value.
        /// </summary>
        [JsonProperty]
        public string CreatorName { get; set; }

        /// <summary>
        /// Gets or sets the LastEditDate value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastEditDate { get; set; }

        /// <summary>
        /// Gets or sets the LastEditTime value.
        /// </summary>
        [JsonProperty]
        public int LastEditTime { get; set; }

        /// <summary>
        /// Gets or sets the LastEditorName value.
        /// </summary>
        [JsonProperty]
        public string LastEditorName { get; set; }

        /// <summary>
        /// Gets or sets the Notes value.
        /// </summary>
        [JsonProperty]
        public string Notes { get; set; }

        /// <summary>
        /// Gets or sets the InsertedBy value.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Gets or sets the InsertedDateTime value.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the LastChangedBy value.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// Gets or sets the LastChangedDateTime value.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// The generate model method.
        /// </summary>
        /// <returns>ALEMPTY.</returns>
        public ALEMPTY GenerateModel()
        {
            // The record is fetched by SeqNum and then overwritten field by field. A member
            // missing from the JSON resets the stored field, for example Notes to an empty string.
            ALEMPTY alempty = ALEMPTY.Get(this.SeqNum);
            if (alempty == null)
            {
                // With no record for this SeqNum, a new one is built and left unsaved.
                alempty = new ALEMPTY();
            }

            alempty.Area = this.Area;
            alempty.Length = this.Length;
            alempty.Qty = this.Qty;
            alempty.TQty = this.TQty;
            alempty.WoLineNum = this.WoLineNum;
            alempty.SeqNum = this.SeqNum;
            alempty.CreateDate = this.CreateDate;
            // CreateTime and LastEditTime are plain ints copied as sent, with no check of range or
            // format.
            alempty.CreateTime = this.CreateTime;
            alempty.CreatorName = this.CreatorName;
            alempty.LastEditDate = this.LastEditDate;
            alempty.LastEditTime = this.LastEditTime;
            alempty.LastEditorName = this.LastEditorName;
            alempty.Notes = this.Notes;
            alempty.InsertedBy = this.InsertedBy;
            alempty.InsertedDateTime = this.InsertedDateTime;
            alempty.LastChangedBy = this.LastChangedBy;
            alempty.LastChangedDateTime = this.LastChangedDateTime;
            return alempty;
        }

        /// <summary>
        /// The to string method.
        /// </summary>
        /// <returns>A string containing the class name.</returns>
        public override string ToString()
        {
            return "ALEMPTYJsonModel";
        }

        /// <summary>
        /// The equals method.
        /// </summary>
        /// <param name="obj">An object.</param>
        /// <returns>A bool value.</returns>
        public override bool Equals(object obj)
        {
            // Only SeqNum counts for equality, so models with the default 0 are all equal to each
            // other.
            return obj != null && obj is ALEMPTYJsonModel && (((ALEMPTYJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// The get hash code method.
        /// </summary>
        /// <returns>An int value.</returns>
        public override int GetHashCode()
        {
            // The hash follows SeqNum to match Equals. Changing SeqNum while the model sits in a
            // set loses it.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// To json model.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <returns>A list of jsonModel ALEMPTYJsonModel.</returns>
        public static List<ALEMPTYJsonModel> ToJsonModel(List<ALEMPTY> models)
        {
            // This always returns a list, empty when the input is null, with one model per record
            // in input order.
            List<ALEMPTYJsonModel> jsonModels = new List<ALEMPTYJsonModel>();
            if (models != null)
            {
                foreach (ALEMPTY eachModel in models)
                {
                    jsonModels.Add(new ALEMPTYJsonModel(eachModel));
                }
            }

            return jsonModels;
        }
    }
}
