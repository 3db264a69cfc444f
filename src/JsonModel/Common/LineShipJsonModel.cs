/*
 * Maps a shipping line (Zenlavo.Model.Common.LineShip) to a Newtonsoft.Json object and back,
 * renaming fields on the way. Inv_Num becomes OrderNumber and Line_Num becomes LineNumber, and the
 * single Ship_Name is split into FirstName and LastName by Customer.Split and rejoined by
 * Customer.Format. Through IPartialJsonMergeable it also supports merging: SeqNum is named as the
 * key, GetJsonModelInstance picks a starting instance from incoming JSON, and GetMergedModel
 * builds a fresh LineShip from the merged values. GenerateModel instead updates the record that
 * LineShip.Get returns for SeqNum, and it is the one path that carries Delete onto the model.
 */
using Newtonsoft.Json.Linq;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class LineShipJsonModel : IPartialJsonMergeable
    {
        /// <summary>
        /// Json.NET builds instances here. Any property the JSON omits keeps these defaults,
        /// including InvoiceType.OriginalInvoice and a false Delete.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LineShipJsonModel()
        {
            this.SeqNum = 0;
            this.OrderNumber = "";
            this.InvoiceType = InvoiceType.OriginalInvoice;
            this.LineNumber = 0;
            this.FirstName = "";
            this.LastName = "";
            this.Address1 = "";
            this.Address2 = "";
            this.City = "";
            this.State = "";
            this.Zip = "";
            this.Contact = "";
            this.Telephone = "";
            this.ShipVia = "";

            this.SeqNum = 0;

            this.Delete = false;

            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Delete is never read from the model, so instances built here start with Delete false;
        /// only incoming JSON can set it.
        /// </summary>
        public LineShipJsonModel(Zenlavo.Model.Common.LineShip lineship)
            : this()
        {
            if (lineship != null)
            {
                this.SeqNum = lineship.SeqNum;
                this.OrderNumber = lineship.Inv_Num;
                // The model's raw Inv_Type goes through InvoiceTypeMethods.GetInvoiceType to
                // become the enum. On the way back, the enum is written to the model's InvoiceType
                // property instead of Inv_Type.
                this.InvoiceType = Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceType(lineship.Inv_Type);
                this.LineNumber = lineship.Line_Num;
                // Customer.Split breaks the stored ship name apart: element 0 becomes FirstName
                // and element 1 becomes LastName. GenerateModel and GetMergedModel rebuild
                // Ship_Name from the two with Customer.Format.
                string[] parts = Zenlavo.Model.Common.Customer.Split(lineship.Ship_Name);
                this.FirstName = parts[0];
                this.LastName = parts[1];
                this.Address1 = lineship.Ship_Addr1;
                this.Address2 = lineship.Ship_Addr2;
                this.City = lineship.Ship_City;
                this.State = lineship.Ship_State;
                this.Zip = lineship.Ship_Zip;
                this.Contact = lineship.Contact;
                // The phone is converted with TelephoneToJson here and back with TelephoneFromJson
                // in both GenerateModel and GetMergedModel.
                this.Telephone = JsonHelper.TelephoneToJson(lineship.Ship_Tele);
                this.ShipVia = lineship.Ship_Via;

                this.SeqNum = lineship.SeqNum;

                this.InsertedBy = lineship.InsertedBy;
                this.InsertedDateTime = lineship.InsertedDateTime;
                this.LastChangedBy = lineship.LastChangedBy;
                this.LastChangedDateTime = lineship.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public System.Int32 SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String OrderNumber { get; set; }

        /// <summary>
        /// The enum goes through ZenlavoEnumConverter, which is given InvoiceType.OriginalInvoice,
        /// the same value the private constructor uses as the default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(global::Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Zenlavo.Model.Flags.InvoiceType.OriginalInvoice)]
        public InvoiceType InvoiceType { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.Int16 LineNumber { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String FirstName { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String LastName { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String Address1 { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String Address2 { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String City { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String State { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String Zip { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String Contact { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String Telephone { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String ShipVia { get; set; }

        /// <summary>
        /// Delete has no source on the model side; GenerateModel copies it to DeleteShipTo.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public System.Boolean Delete { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.String LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Names the JSON property that identifies a record during a merge. It must match the
        /// serialized name of SeqNum, because GetJsonModelInstance reads the token under this name.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string MergeIdentityName
        {
            get { return "SeqNum"; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public object MergeIdentityValue
        {
            get { return this.SeqNum; }
        }

        /// <summary>
        /// Chooses the instance that incoming JSON is merged into. It returns null when mergeData
        /// is null or has no SeqNum token. Otherwise it returns a copy of the LineShip that Get
        /// returns for that SeqNum, or a default instance when Get returns null. The token is read
        /// with Value&lt;int&gt;, so it has to convert to an integer.
        /// </summary>
        public object GetJsonModelInstance(JObject mergeData)
        {
            LineShipJsonModel output = null;
            if (mergeData != null)
            {
                JToken identity = JsonHelper.GetToken(mergeData, this.MergeIdentityName);
                if (identity != null)
                {
                    var model = Zenlavo.Model.Common.LineShip.Get(identity.Value<int>());
                    if (model != null)
                        output = new LineShipJsonModel(model);
                    else
                        output = new LineShipJsonModel();
                }
            }
            return output;
        }

        /// <summary>
        /// Builds a new LineShip from this object's current values without calling Get. Unlike
        /// GenerateModel, it leaves DeleteShipTo unset.
        /// </summary>
        public object GetMergedModel(object extraData = null)
        {
            return new Zenlavo.Model.Common.LineShip 
            {
                Inv_Num = this.OrderNumber,
                InvoiceType = this.InvoiceType,
                Line_Num = this.LineNumber,
                Ship_Name = Zenlavo.Model.Common.Customer.Format(this.FirstName, this.LastName),
                Ship_Addr1 = this.Address1,
                Ship_Addr2 = this.Address2,
                Ship_City = this.City,
                Ship_State = this.State,
                Ship_Zip = this.Zip,
                Contact = this.Contact,
                Ship_Tele = JsonHelper.TelephoneFromJson(this.Telephone),
                Ship_Via = this.ShipVia,
                SeqNum = this.SeqNum,
                InsertedBy = this.InsertedBy,
                InsertedDateTime = this.InsertedDateTime,
                LastChangedBy = this.LastChangedBy,
                LastChangedDateTime = this.LastChangedDateTime
            };
        }

        public Zenlavo.Model.Common.LineShip GenerateModel()
        {
            // When Get finds a LineShip with this SeqNum, that record is overwritten; otherwise a
            // new one is filled. A SeqNum missing from the JSON leaves 0 for the lookup.
            Zenlavo.Model.Common.LineShip model = Zenlavo.Model.Common.LineShip.Get(this.SeqNum);
            if (model == null)
                model = new Zenlavo.Model.Common.LineShip();

            model.SeqNum = this.SeqNum;
            model.Inv_Num = this.OrderNumber;
            model.InvoiceType = this.InvoiceType;
            model.Line_Num = this.LineNumber;
            model.Ship_Name = Zenlavo.Model.Common.Customer.Format(this.FirstName, this.LastName);
            model.Ship_Addr1 = this.Address1;
            model.Ship_Addr2 = this.Address2;
            model.Ship_City = this.City;
            model.Ship_State = this.State;
            model.Ship_Zip = this.Zip;
            model.Contact = this.Contact;
            model.Ship_Tele = JsonHelper.TelephoneFromJson(this.Telephone);
            model.Ship_Via = this.ShipVia;

            model.SeqNum = this.SeqNum;

            // The Delete flag from the JSON reaches the model only through this assignment.
            model.DeleteShipTo = this.Delete;

            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        public override String ToString()
        {
            return "LineShipJsonModel";
        }

        /// <summary>
        /// Equality and hashing use only SeqNum, the same value MergeIdentityValue reports.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && obj is LineShipJsonModel && ((LineShipJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        public static List<LineShipJsonModel> ToJsonModel(List<Zenlavo.Model.Common.LineShip> models)
        {
            List<LineShipJsonModel> jsonModels = new List<LineShipJsonModel>();
            // A null list gives an empty list, and a null element gives a default instance.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.LineShip model in models)
                    jsonModels.Add(new LineShipJsonModel(model));
            }
            return jsonModels;
        }
    }
}
