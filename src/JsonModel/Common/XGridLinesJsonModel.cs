/*
 * Converts grid-line records between XGridLines and JSON. The constructor copies a loaded record
 * out, GenerateModel loads by SeqNum and writes every property back, and ToJsonModel maps lists.
 * Equality and hashing depend on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XGridLinesJsonModel
    {
        /// <summary>
        /// Json.NET uses these defaults for properties absent from the JSON, and GenerateModel then
        /// copies them onto the stored record as they are.
        /// </summary>
        [JsonConstructor()]
        private XGridLinesJsonModel()
        {
            this.SeqNum = 0;
            this.DescID = 0;
            this.Description = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null argument leaves the defaults in place, giving SeqNum 0 and an empty Description.
        /// </summary>
        public XGridLinesJsonModel(XGridLines xgridlines) : this()
        {
            if (xgridlines != null)
            {
                this.SeqNum = xgridlines.SeqNum;
                this.DescID = xgridlines.DescID;
                this.Description = xgridlines.Description;
                this.InsertedBy = xgridlines.InsertedBy;
                this.InsertedDateTime = xgridlines.InsertedDateTime;
                this.LastChangedBy = xgridlines.LastChangedBy;
                this.LastChangedDateTime = xgridlines.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public Int32 SeqNum { get; set; }

        [JsonProperty]
        public Int32 DescID { get; set; }

        [JsonProperty]
        public String Description { get; set; }

        [JsonProperty]
        public String InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Looks up the existing record by SeqNum before copying, so an update edits the loaded
        /// object. If none is found, a new XGridLines receives all seven values, audit fields
        /// included, exactly as the JSON supplied them.
        /// </summary>
        public XGridLines GenerateModel()
        {
            XGridLines xgridlines = XGridLines.Get(this.SeqNum);
            if (xgridlines == null)
                xgridlines = new XGridLines();
            xgridlines.SeqNum = this.SeqNum;
            xgridlines.DescID = this.DescID;
            xgridlines.Description = this.Description;
            xgridlines.InsertedBy = this.InsertedBy;
            xgridlines.InsertedDateTime = this.InsertedDateTime;
            xgridlines.LastChangedBy = this.LastChangedBy;
            xgridlines.LastChangedDateTime = this.LastChangedDateTime;
            return xgridlines;
        }
        public override String ToString()
        {
            return "XGridLinesJsonModel";
        }

        /// <summary>
        /// Compares SeqNum only, matching GetHashCode, so a Description change does not alter
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is XGridLinesJsonModel && ((XGridLinesJsonModel)obj).SeqNum.Equals(this.SeqNum));
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input. Null entries become default models rather than
        /// being dropped, so the output has one entry per input element.
        /// </summary>
        public static  List<XGridLinesJsonModel> ToJsonModel(List<XGridLines> models)
        {
            List<XGridLinesJsonModel> jsonModels = new List<XGridLinesJsonModel>();
            if (models != null)
            {
                foreach(XGridLines xgridlines in models)
                {
                    jsonModels.Add(new XGridLinesJsonModel(xgridlines));
                }
            }
            return jsonModels;
        }
    }
}
