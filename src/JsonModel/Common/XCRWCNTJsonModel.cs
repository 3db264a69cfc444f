/*
 * Converts XCRWCNT records to and from JSON for Newtonsoft.Json. Data leaves through the
 * constructor or ToJsonModel and comes back through GenerateModel, which updates the record stored
 * under the same ContactID or creates a new one. Telephone and Mobile do not pass straight
 * through: JsonHelper converts them on the way out and converts them back on the way in. Equality
 * and hashing use ContactID only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XCRWCNTJsonModel
    {

        #region Constructors

        /// <summary>
        /// Used by Json.NET because of JsonConstructor. Absent JSON properties keep these starting
        /// values: 0 for ContactID, false for MainContact, empty strings, and null dates.
        /// </summary>
        [JsonConstructor]
        private XCRWCNTJsonModel() {
            ContactID = 0;
            CrewName = "";
            MainContact = false;
            FirstName = "";
            LastName = "";
            Title = "";
            Telephone = "";
            Mobile = "";
            Unused = "";
            InsertedBy = "";
            InsertedDateTime =null;
            LastChangedBy = "";
            LastChangedDateTime =null;
        }

        /// <summary>
        /// Chaining to this() makes a null argument safe and leaves all defaults in place. With a
        /// record, every field is copied except the two phone numbers, which are converted.
        /// </summary>
        public XCRWCNTJsonModel(XCRWCNT xcrwcnt)
            : this()
        {
            if (xcrwcnt != null)
            {
                this.ContactID = xcrwcnt.ContactID;
                this.CrewName = xcrwcnt.CrewName;
                this.MainContact = xcrwcnt.MainContact;
                this.FirstName = xcrwcnt.FirstName;
                this.LastName = xcrwcnt.LastName;
                this.Title = xcrwcnt.Title;
                // Both phone fields go through JsonHelper.TelephoneToJson, so the JSON holds that
                // helper's form, not the raw stored value. GenerateModel reverses this with
                // TelephoneFromJson, and the two calls must stay paired or the numbers will not
                // round-trip.
                this.Telephone = JsonHelper.TelephoneToJson(xcrwcnt.Telephone);
                this.Mobile = JsonHelper.TelephoneToJson(xcrwcnt.Mobile);
                this.Unused = xcrwcnt.Unused;
                this.InsertedBy = xcrwcnt.InsertedBy;
                this.InsertedDateTime = xcrwcnt.InsertedDateTime;
                this.LastChangedBy = xcrwcnt.LastChangedBy;
                this.LastChangedDateTime = xcrwcnt.LastChangedDateTime;
            }
        }

        #endregion

        #region Accessors

        [JsonProperty]
        public int ContactID { get; set; }

        [JsonProperty]
        public string  CrewName { get; set; }

        [JsonProperty]
        public bool MainContact { get; set; }

        [JsonProperty]
        public string  FirstName { get; set; }

        [JsonProperty]
        public string  LastName { get; set; }

        [JsonProperty]
        public string  Title { get; set; }

        [JsonProperty]
        public string  Telephone { get; set; }

        [JsonProperty]
        public string  Mobile { get; set; }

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

        public XCRWCNT GenerateModel()
        {
            // The record is loaded by ContactID and its fields overwritten. If Get finds nothing,
            // a new XCRWCNT receives the values, including this ContactID.
            var model = Model.Common.XCRWCNT.Get(this.ContactID);
            if (model == null)
            {
                model = new Model.Common.XCRWCNT();
            }
            model.ContactID = this.ContactID;
            model.CrewName = this.CrewName;
            model.MainContact = this.MainContact;
            model.FirstName = this.FirstName;
            model.LastName = this.LastName;
            model.Title = this.Title;
            // TelephoneFromJson undoes the conversion applied in the constructor, so the stored
            // record gets back the helper's model form for Telephone and Mobile.
            model.Telephone = JsonHelper.TelephoneFromJson(this.Telephone);
            model.Mobile = JsonHelper.TelephoneFromJson(this.Mobile);
            model.Unused = this.Unused;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        /// <summary>
        /// Always the class name, never any field contents.
        /// </summary>
        public override string ToString()
        {
            return "XCRWCNTJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only ContactID decides equality. Two contacts with ContactID 5 are equal even if
            // their names or phones differ, and GetHashCode hashes the same key to match.
            return obj != null && obj is XCRWCNTJsonModel && ((XCRWCNTJsonModel)obj).ContactID == ContactID;
        }

        public override int GetHashCode()
        {
            return ContactID.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list. Each item, null included, becomes one model in the
        /// same position; a null item becomes a model holding only the defaults.
        /// </summary>
        public static List<XCRWCNTJsonModel> ToJsonModel(List<XCRWCNT> models)
        {
            var list = new List<XCRWCNTJsonModel>();
            if (models != null){
                foreach (var item in models)
                {
                    list.Add(new XCRWCNTJsonModel(item));
                }
            }
            return list;
        }
        #endregion
        

        
    }
}
