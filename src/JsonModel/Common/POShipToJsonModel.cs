/*
 * Moves a purchase-order ship-to record (POShipTo) between its stored column names and
 * JSON-friendly names, for example PO_Num to PoNumber, Ship_Addr1 to Address1 and Ship_To_Notes to
 * Notes. The telephone is converted in both directions, through JsonHelper.TelephoneToJson and
 * JsonHelper.TelephoneFromJson. The other listed fields are assigned directly. GenerateModel
 * updates the record found by SeqNum, or a new one when none is returned, and ToJsonModel maps a
 * whole list. Equality depends on SeqNum alone, not on the PO number and line.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenlavo.Model;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class POShipToJsonModel
    {

        /// <summary>
        /// The serializer uses this constructor. Fields absent from the JSON keep empty strings, 0
        /// or null dates.
        /// </summary>
        [JsonConstructor]
        private POShipToJsonModel()
        {
            this.PoNumber = "";
            this.PoLine = 0;
            this.Name = "";
            this.Address1 = "";
            this.Address2 = "";
            this.City = "";
            this.State = "";
            this.Zip = "";
            this.Contact = "";
            this.Email = "";
            this.Telephone = "";
            this.ShipVia = "";
            this.Notes = "";
            this.SeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        public POShipToJsonModel(POShipTo poshipto) : this()
        {
            // A null record is accepted and leaves every default in place.
            if (poshipto != null)
            {
                this.PoNumber = poshipto.PO_Num;
                this.PoLine = poshipto.Line_Num;
                this.Name = poshipto.Ship_Name;
                this.Address1 = poshipto.Ship_Addr1;
                this.Address2 = poshipto.Ship_Addr2;
                this.City = poshipto.Ship_City;
                this.State = poshipto.Ship_State;
                this.Zip = poshipto.Ship_Zip;
                this.Contact = poshipto.Contact;
                this.Email = poshipto.Contact_Email;
                // The telephone goes through JsonHelper rather than being assigned directly.
                // GenerateModel reverses it with JsonHelper.TelephoneFromJson, so the two
                // conversions have to stay paired.
                this.Telephone = JsonHelper.TelephoneToJson(poshipto.Ship_Tele);
                this.ShipVia = poshipto.Ship_Via;
                this.Notes = poshipto.Ship_To_Notes;
                this.SeqNum = poshipto.SeqNum;
                this.InsertedBy = poshipto.InsertedBy;
                this.InsertedDateTime = poshipto.InsertedDateTime;
                this.LastChangedBy = poshipto.LastChangedBy;
                this.LastChangedDateTime = poshipto.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public string PoNumber { get; set; }
        [JsonProperty]
        public int PoLine { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public string Address1 { get; set; }
        [JsonProperty]
        public string Address2 { get; set; }
        [JsonProperty]
        public string City { get; set; }
        [JsonProperty]
        public string State { get; set; }
        [JsonProperty]
        public string Zip { get; set; }
        [JsonProperty]
        public string Contact { get; set; }
        [JsonProperty]
        public string Email { get; set; }
        [JsonProperty]
        public string Telephone { get; set; }
        [JsonProperty]
        public string ShipVia { get; set; }
        [JsonProperty]
        public string Notes { get; set; }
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

        /// <summary>
        /// Looks up the record by SeqNum; when Get returns null, a new POShipTo is filled instead.
        /// All the fields, SeqNum and the audit fields included, are overwritten from this object,
        /// and the record is returned unsaved.
        /// </summary>
        public POShipTo GenerateModel()
        {
            var model = POShipTo.Get(this.SeqNum);

            if (model == null)
            {
                model = new POShipTo();
            }

            model.PO_Num = this.PoNumber;
            model.Line_Num = this.PoLine;
            model.Ship_Name = this.Name;
            model.Ship_Addr1 = this.Address1;
            model.Ship_Addr2 = this.Address2;
            model.Ship_City = this.City;
            model.Ship_State = this.State;
            model.Ship_Zip = this.Zip;
            model.Contact = this.Contact;
            model.Contact_Email = this.Email;
            // This is the inverse of the conversion in the constructor: the JSON text is turned
            // back into the record's telephone value.
            model.Ship_Tele = JsonHelper.TelephoneFromJson(this.Telephone);
            model.Ship_Via = this.ShipVia;
            model.Ship_To_Notes = this.Notes;
            model.SeqNum = this.SeqNum;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "POShipToJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, in line with GetHashCode. Two ship-to models for different PO
        /// lines that share a SeqNum count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is POShipToJsonModel && ((POShipToJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list rather than null, and null entries become default-valued
        /// models.
        /// </summary>
        public static List<POShipToJsonModel> ToJsonModel(List<POShipTo> models)
        {
            var list = new List<POShipToJsonModel>();
            if(models != null)
            {
                foreach (var model in models)
                {
                    list.Add(new POShipToJsonModel(model));
                }
            }
            return list;
        }
    }
}
