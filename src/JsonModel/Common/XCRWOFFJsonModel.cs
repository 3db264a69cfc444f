/*
 * Converts XCRWOFF records between the domain type and JSON for Newtonsoft.Json. Outgoing data
 * uses the constructor or ToJsonModel. Incoming data uses GenerateModel, which loads the record
 * stored under CrewOffID, or starts a new one, and copies every field onto it. OffDate is the one
 * field with a custom converter. CrewOffID alone drives equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XCRWOFFJsonModel
    {

        #region Constructors

        /// <summary>
        /// Json.NET constructs through this private constructor. Defaults here, including a null
        /// OffDate and OffType 0, remain for properties the JSON leaves out.
        /// </summary>
        [JsonConstructor]
        private XCRWOFFJsonModel() {
            CrewOffID = 0;
            OffType = 0;
            DepotName = "";
            CrewName = "";
            OffDate = null;
            Description = "";
            Unused = "";
            InsertedBy = "";
            InsertedDateTime =null;
            LastChangedBy = "";
            LastChangedDateTime =null;
        }

        /// <summary>
        /// Calling this() first means a null xcrwoff produces the default object. Otherwise all
        /// eleven fields, OffDate included, are assigned from the record.
        /// </summary>
        public XCRWOFFJsonModel(XCRWOFF xcrwoff)
            : this()
        {
            if (xcrwoff != null)
            {
                this.CrewOffID = xcrwoff.CrewOffID;
                this.OffType = xcrwoff.OffType;
                this.DepotName = xcrwoff.DepotName;
                this.CrewName = xcrwoff.CrewName;
                this.OffDate = xcrwoff.OffDate;
                this.Description = xcrwoff.Description;
                this.Unused = xcrwoff.Unused;
                this.InsertedBy = xcrwoff.InsertedBy;
                this.InsertedDateTime = xcrwoff.InsertedDateTime;
                this.LastChangedBy = xcrwoff.LastChangedBy;
                this.LastChangedDateTime = xcrwoff.LastChangedDateTime;
            }
        }

        #endregion

        #region Accessors

        [JsonProperty]
        public int CrewOffID { get; set; }

        /// <summary>
        /// A byte, so the value is limited to 0 through 255 on both the JSON and the model side.
        /// </summary>
        [JsonProperty]
        public byte OffType { get; set; }

        [JsonProperty]
        public string  DepotName { get; set; }

        [JsonProperty]
        public string  CrewName { get; set; }

        /// <summary>
        /// Model.Types.Date is read and written through ZenlavoDateConverter instead of the
        /// default serializer, so the date format on the wire is whatever that converter defines.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date OffDate { get; set; }

        [JsonProperty]
        public string  Description { get; set; }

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

        #endregion

        #region functions

        public XCRWOFF GenerateModel()
        {
            // Get is keyed on CrewOffID; a match is updated in place. With no match, a new XCRWOFF
            // is filled and takes this CrewOffID.
            var model = Model.Common.XCRWOFF.Get(this.CrewOffID);
            if (model == null)
            {
                model = new Model.Common.XCRWOFF();
            }
            model.CrewOffID = this.CrewOffID;
            model.OffType = this.OffType;
            model.DepotName = this.DepotName;
            model.CrewName = this.CrewName;
            // OffDate is assigned as a Model.Types.Date with no conversion here; its wire format
            // is handled only during JSON reading and writing.
            model.OffDate = this.OffDate;
            model.Description = this.Description;
            model.Unused = this.Unused;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        /// <summary>
        /// Returns the fixed class name, not the record's values.
        /// </summary>
        public override string ToString()
        {
            return "XCRWOFFJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equal whenever CrewOffID matches. For example, two entries with CrewOffID 3 but
            // different OffDate compare equal, and GetHashCode uses CrewOffID to stay consistent.
            return obj != null && obj is XCRWOFFJsonModel && ((XCRWOFFJsonModel)obj).CrewOffID == CrewOffID;
        }

        public override int GetHashCode()
        {
            return CrewOffID.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input. Otherwise it keeps the count and order, and a null
        /// item becomes a model holding only the defaults.
        /// </summary>
        public static List<XCRWOFFJsonModel> ToJsonModel(List<XCRWOFF> models)
        {
            var list = new List<XCRWOFFJsonModel>();
            if (models != null){
                foreach (var item in models)
                {
                    list.Add(new XCRWOFFJsonModel(item));
                }
            }
            return list;
        }
        #endregion
        

        
    }
}
