/*
 * Maps XDEPOT records to and from JSON for Newtonsoft.Json. The constructor and ToJsonModel copy
 * domain data out. GenerateModel looks up the stored record by SeqNum, or creates one, and copies
 * the JSON values back. SeqNum, not DepotName, is the key for lookup, equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XDEPOTJsonModel
    {

        #region Constructors

        /// <summary>
        /// Json.NET's construction path. DepotName, DepotLocation and the other strings start empty
        /// and SeqNum starts at 0 for any property the JSON omits.
        /// </summary>
        [JsonConstructor]
        private XDEPOTJsonModel() {
            DepotName = "";
            DepotLocation = "";
            Unused = "";
            InsertedBy = "";
            InsertedDateTime =null;
            LastChangedBy = "";
            LastChangedDateTime =null;
            SeqNum = 0;
        }

        /// <summary>
        /// After this() sets the defaults, a null xdepot leaves them untouched. Otherwise all eight
        /// fields are copied.
        /// </summary>
        public XDEPOTJsonModel(XDEPOT xdepot)
            : this()
        {
            if (xdepot != null)
            {
                this.DepotName = xdepot.DepotName;
                this.DepotLocation = xdepot.DepotLocation;
                this.Unused = xdepot.Unused;
                this.InsertedBy = xdepot.InsertedBy;
                this.InsertedDateTime = xdepot.InsertedDateTime;
                this.LastChangedBy = xdepot.LastChangedBy;
                this.LastChangedDateTime = xdepot.LastChangedDateTime;
                this.SeqNum = xdepot.SeqNum;
            }
        }

        #endregion

        #region Accessors

        [JsonProperty]
        public string  DepotName { get; set; }

        [JsonProperty]
        public string  DepotLocation { get; set; }

        [JsonProperty]
        public string  Unused { get; set; }

        [JsonProperty]
        public string  InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string  LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        #endregion

        #region functions

        public XDEPOT GenerateModel()
        {
            // The match is by SeqNum, so a changed DepotName still updates the same record. If Get
            // returns null, a new XDEPOT receives every field, including SeqNum.
            var model = Model.Common.XDEPOT.Get(this.SeqNum);
            if (model == null)
            {
                model = new Model.Common.XDEPOT();
            }
            model.DepotName = this.DepotName;
            model.DepotLocation = this.DepotLocation;
            model.Unused = this.Unused;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            model.SeqNum = this.SeqNum;
            return model;
        }

        public override string ToString()
        {
            // Fixed type name only.
            return "XDEPOTJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two depots are equal when their SeqNum matches, even with different names. For
            // example, SeqNum 4 named differently on each side still compares equal. GetHashCode
            // follows the same key.
            return obj != null && obj is XDEPOTJsonModel && ((XDEPOTJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list. Items keep their order, and a null item becomes a model
        /// holding only the defaults.
        /// </summary>
        public static List<XDEPOTJsonModel> ToJsonModel(List<XDEPOT> models)
        {
            var list = new List<XDEPOTJsonModel>();
            if (models != null){
                foreach (var item in models)
                {
                    list.Add(new XDEPOTJsonModel(item));
                }
            }
            return list;
        }
        #endregion
        

        
    }
}
