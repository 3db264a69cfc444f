/*
 * Carries one pick-up detail line between the domain model and Json.NET. Going out, the public
 * constructor (or ToJsonModel for a list) copies each property off a
 * Zenlavo.Model.Common.CustomerPickUpDetail. Coming in, Json.NET builds an instance through the
 * private constructor and fills the [JsonProperty] members, and GenerateModel then writes them
 * onto the model found by SeqNum, or onto a new one. Equality and hashing use SeqNum alone, so
 * SeqNum is the identity in both directions.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CustomerPickUpDetailJsonModel
    {
        /// <summary>
        /// [JsonConstructor] lets Json.NET use this private constructor. Every property gets a
        /// fixed default first ("" for strings, 0 for numbers, null for timestamps), so a property
        /// missing from incoming JSON keeps that default.
        /// </summary>
        [JsonConstructor]
        private CustomerPickUpDetailJsonModel()
        {
            this.SeqNum = 0;
            this.PickupHeaderSeqNum = 0;
            this.Line_Num = 0;
            this.Style = "";
            this.Color = "";
            this.Roll_Num = "";
            this.ItemSeqNum = 0;
            this.Qty = 0;
            this.Units = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.Location = "";
        }

        /// <summary>
        /// Chaining to the private constructor means a null model yields an all-defaults instance
        /// instead of throwing. For a non-null model, values are copied as they stand, so a null
        /// string on the model replaces the "" default.
        /// </summary>
        public CustomerPickUpDetailJsonModel(Zenlavo.Model.Common.CustomerPickUpDetail customerpickupdetail): this()
        {
            if (customerpickupdetail != null)
            {
                this.SeqNum = customerpickupdetail.SeqNum;
                this.PickupHeaderSeqNum = customerpickupdetail.PickupHeaderSeqNum;
                this.Line_Num = customerpickupdetail.Line_Num;
                this.Style = customerpickupdetail.Style;
                this.Color = customerpickupdetail.Color;
                this.Roll_Num = customerpickupdetail.Roll_Num;
                this.ItemSeqNum = customerpickupdetail.ItemSeqNum;
                this.Qty = customerpickupdetail.Qty;
                this.Units = customerpickupdetail.Units;
                this.InsertedBy = customerpickupdetail.InsertedBy;
                this.InsertedDateTime = customerpickupdetail.InsertedDateTime;
                this.LastChangedBy = customerpickupdetail.LastChangedBy;
                this.LastChangedDateTime = customerpickupdetail.LastChangedDateTime;
                this.Location = customerpickupdetail.Location;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int PickupHeaderSeqNum { get; set; }
        [JsonProperty]
        public int Line_Num { get; set; }
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        [JsonProperty]
        public string Roll_Num { get; set; }
        [JsonProperty]
        public int ItemSeqNum { get; set; }
        [JsonProperty]
        public double Qty { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public string Location { get; set; }

        /// <summary>
        /// The lookup must come first because every copied value, SeqNum included, is applied to
        /// whatever object it returns. Example: with SeqNum 12 and a model 12 returned by Get, that
        /// same object comes back with Qty, Location and the rest overwritten; with no match, a new
        /// object gets them.
        /// </summary>
        public Zenlavo.Model.Common.CustomerPickUpDetail GenerateModel()
        {
            Zenlavo.Model.Common.CustomerPickUpDetail item = Zenlavo.Model.Common.CustomerPickUpDetail.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.CustomerPickUpDetail();
            }

            item.SeqNum = this.SeqNum;
            item.PickupHeaderSeqNum = this.PickupHeaderSeqNum;
            item.Line_Num = this.Line_Num;
            item.Style = this.Style;
            item.Color = this.Color;
            item.Roll_Num = this.Roll_Num;
            item.ItemSeqNum = this.ItemSeqNum;
            item.Qty = this.Qty;
            item.Units = this.Units;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;
            item.Location = this.Location;

            return item;
        }

        public override string ToString()
        {
            return "CustomerPickUpDetailJsonModel";
        }

        /// <summary>
        /// Two instances with SeqNum 7 but different Qty or Style compare equal. Null, or any
        /// object not of this type, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CustomerPickUpDetailJsonModel && ((CustomerPickUpDetailJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// This hashes the same key that Equals compares, so equal instances hash alike. SeqNum
        /// should not change while an instance sits in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null models list gives an empty list, not null. Otherwise there is one entry per
        /// element, in the same order, and a null element becomes a default-filled entry.
        /// </summary>
        public static List<CustomerPickUpDetailJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CustomerPickUpDetail> models)
        {
            List<CustomerPickUpDetailJsonModel> ret = new List<CustomerPickUpDetailJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.CustomerPickUpDetail r in models)
                {
                    ret.Add(new CustomerPickUpDetailJsonModel(r));
                }
            }
            return ret;
        }
    }
}
