/*
 * Moves EC_PostDataPO rows, purchase-order lines with sender and receiver IDs, account, PO number,
 * line number, quantity, unit price, SKU, a Post flag and timestamps, between the model and JSON.
 * The public constructor and ToJsonModel copy model values out. Json.NET fills an instance through
 * the private constructor. GenerateModel writes all values onto the record found by SeqNum, or
 * onto a new one. SeqNum alone drives Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_PostDataPOJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor, so missing fields default to "" for the text, 0 for
        /// PoLine, QtyOrdered and UnitPrice, false for Post and null for the timestamps.
        /// </summary>
        [JsonConstructor]
        private EC_PostDataPOJsonModel()
        {
            this.SeqNum = 0;
            this.SenderID = "";
            this.ReceiverID = "";
            this.AcctNum = "";
            this.PONum = "";
            this.PoLine = 0;
            this.QtyOrdered = 0;
            this.Unit = "";
            this.UnitPrice = 0;
            this.SKU = "";
            this.ProdType = "";
            this.Post = false;
            this.InsertDT = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        
        /// <summary>
        /// Because this() runs first, a null argument leaves a blank order line with SeqNum 0 and
        /// Post false.
        /// </summary>
        public EC_PostDataPOJsonModel(EC_PostDataPO ec_postdatapo) : this()
        {
            if (ec_postdatapo != null)
            {
                this.SeqNum = ec_postdatapo.SeqNum;
                this.SenderID = ec_postdatapo.SenderID;
                this.ReceiverID = ec_postdatapo.ReceiverID;
                this.AcctNum = ec_postdatapo.AcctNum;
                this.PONum = ec_postdatapo.PONum;
                this.PoLine = ec_postdatapo.PoLine;
                this.QtyOrdered = ec_postdatapo.QtyOrdered;
                this.Unit = ec_postdatapo.Unit;
                this.UnitPrice = ec_postdatapo.UnitPrice;
                this.SKU = ec_postdatapo.SKU;
                this.ProdType = ec_postdatapo.ProdType;
                this.Post = ec_postdatapo.Post;
                this.InsertDT = ec_postdatapo.InsertDT;
                this.InsertedBy = ec_postdatapo.InsertedBy;
                this.InsertedDateTime = ec_postdatapo.InsertedDateTime;
                this.LastChangedBy = ec_postdatapo.LastChangedBy;
                this.LastChangedDateTime = ec_postdatapo.LastChangedDateTime;
            }
        }
        
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string SenderID { get; set; }
        [JsonProperty]
        public string ReceiverID { get; set; }
        [JsonProperty]
        public string AcctNum { get; set; }
        [JsonProperty]
        public string PONum { get; set; }
        [JsonProperty]
        public int PoLine { get; set; }
        /// <summary>
        /// QtyOrdered and UnitPrice are single-precision floats, holding about seven significant
        /// digits, so larger or finer values round when stored here.
        /// </summary>
        [JsonProperty]
        public float QtyOrdered { get; set; }
        [JsonProperty]
        public string Unit { get; set; }
        [JsonProperty]
        public float UnitPrice { get; set; }
        [JsonProperty]
        public string SKU { get; set; }
        [JsonProperty]
        public string ProdType { get; set; }
        /// <summary>
        /// Post defaults to false, so JSON that omits it makes GenerateModel write false onto the
        /// record.
        /// </summary>
        [JsonProperty]
        public bool Post { get; set; }
        /// <summary>
        /// InsertDT is a separate timestamp from InsertedDateTime. Each is copied on its own, and
        /// neither is derived from the other.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertDT { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Overwrites all seventeen mapped properties on the loaded or new record. Sending SeqNum
        /// 20 with PONum "A1" only resets record 20's QtyOrdered and UnitPrice to 0 and its Post to
        /// false.
        /// </summary>
        public EC_PostDataPO GenerateModel()
        {
            EC_PostDataPO model = EC_PostDataPO.Get(this.SeqNum);

            // No match for SeqNum, so a new instance receives the values.
            if (model == null)
            {
                model = new EC_PostDataPO();
            }
			
			model.SeqNum = this.SeqNum;
			model.SenderID = this.SenderID;
			model.ReceiverID = this.ReceiverID;
			model.AcctNum = this.AcctNum;
			model.PONum = this.PONum;
			model.PoLine = this.PoLine;
			model.QtyOrdered = this.QtyOrdered;
			model.Unit = this.Unit;
			model.UnitPrice = this.UnitPrice;
			model.SKU = this.SKU;
			model.ProdType = this.ProdType;
			model.Post = this.Post;
			model.InsertDT = this.InsertDT;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }
        
        public override string ToString()
        {
            return "EC_PostDataPOJsonModel";
        }

        /// <summary>
        /// Two order lines with the same SeqNum are equal even if quantity or price differ. The
        /// hash uses SeqNum as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_PostDataPOJsonModel && ((EC_PostDataPOJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// An empty list comes back for null input. Entries keep input order, and a null element
        /// becomes a default line.
        /// </summary>
        public static List<EC_PostDataPOJsonModel> ToJsonModel(List<EC_PostDataPO> models)
        {
            List<EC_PostDataPOJsonModel> jsonModels = new List<EC_PostDataPOJsonModel>();
            if (models != null)
            {
                foreach (EC_PostDataPO model in models)
                {
                    jsonModels.Add(new EC_PostDataPOJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
