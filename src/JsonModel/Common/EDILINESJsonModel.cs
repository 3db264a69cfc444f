/*
 * Mirrors an EDILINES record for JSON and maps it back. Unlike its neighbours, this class is keyed
 * on SysID: GenerateModel looks the model up by SysID, and Equals and GetHashCode compare only
 * SysID. SeqNum and PoLine are ordinary data here.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EDILINESJsonModel
    {
        /// <summary>
        /// Used by Newtonsoft for deserialization. The integers start at 0, the audit names at ""
        /// and the audit times at null, so omitted JSON properties end up with these values.
        /// </summary>
        [JsonConstructor]
        private EDILINESJsonModel()
        {
            SysID = 0;
            SeqNum = 0;
            PoLine = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// The call to this() applies the defaults first, so a null argument yields SysID 0 rather
        /// than an exception.
        /// </summary>
        public EDILINESJsonModel(Zenlavo.Model.Common.EDILINES edilines) : this()
        {
            if (edilines != null)
            {
                SysID = edilines.SysID;
                SeqNum = edilines.SeqNum;
                PoLine = edilines.PoLine;
                InsertedBy = edilines.InsertedBy;
                InsertedDateTime = edilines.InsertedDateTime;
                LastChangedBy = edilines.LastChangedBy;
                LastChangedDateTime = edilines.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SysID { get;set;}
        [JsonProperty]
        public int SeqNum { get;set;}
        [JsonProperty]
        public int PoLine { get;set;}
        [JsonProperty]
        public string InsertedBy { get;set;}
        [JsonProperty]
        public DateTime? InsertedDateTime { get;set;}
        [JsonProperty]
        public string LastChangedBy { get;set;}
        [JsonProperty]
        public DateTime? LastChangedDateTime { get;set;}
        /// <summary>
        /// Looks up by SysID and creates a new model only when Get returns null. For JSON with
        /// SysID 5 and PoLine 2, Get(5) supplies the target and its PoLine becomes 2; every other
        /// field is overwritten as well.
        /// </summary>
        public Zenlavo.Model.Common.EDILINES GenerateModel()
        {
            Zenlavo.Model.Common.EDILINES model = Zenlavo.Model.Common.EDILINES.Get(this.SysID);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.EDILINES();
            }
            model.SysID = this.SysID;
            model.SeqNum = this.SeqNum;
            model.PoLine = this.PoLine;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "EDILINESJsonModel";
        }
        /// <summary>
        /// Two lines that share a SeqNum but have different SysIDs are not equal; only SysID
        /// counts, here and in GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && (obj is EDILINESJsonModel) && ((EDILINESJsonModel)obj).SysID == this.SysID);
        }
        public override int GetHashCode()
        {
            return SysID.GetHashCode();
        }
        /// <summary>
        /// Null input gives an empty list; each element, null or not, becomes one entry.
        /// </summary>
        public static List<EDILINESJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDILINES> models)
        {
            List<EDILINESJsonModel> ret = new List<EDILINESJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    ret.Add(new EDILINESJsonModel(model));
                }
            }
            return ret;
        }
    }
}
