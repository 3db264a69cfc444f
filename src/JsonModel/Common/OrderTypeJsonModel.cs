/*
 * Converts order-type records between the domain model and a JSON shape. The model constructor
 * copies a record into the JSON properties, and GenerateModel writes them back onto a record
 * looked up by SeqNum, or onto a new one if none is found. The model's Inactive flag appears in
 * JSON as the inverted Active flag. Equality and hashing use only SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class OrderTypeJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this parameterless constructor when deserializing and then sets the
        /// properties found in the JSON, so any property missing from the payload keeps the default
        /// set here.
        /// </summary>
        [JsonConstructor]
        private OrderTypeJsonModel()
        {
			SeqNum = 0;
			Description = "";
			Active = true;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

        /// <summary>
        /// A null record is allowed and yields an instance that keeps the defaults: SeqNum 0, empty
        /// strings and Active true.
        /// </summary>
        public OrderTypeJsonModel(Zenlavo.Model.Common.OrderType ordertype) : this()
        {
            if (ordertype != null)
            {
				SeqNum = ordertype.SeqNum;
				Description = ordertype.Description;
				// Inverted flag: Inactive true gives Active false, and Inactive false gives Active
				// true.
				Active = (ordertype.Inactive == false);
				InsertedBy = ordertype.InsertedBy;
				InsertedDateTime = ordertype.InsertedDateTime;
				LastChangedBy = ordertype.LastChangedBy;
				LastChangedDateTime = ordertype.LastChangedDateTime;
			}
        }

		[JsonProperty] public Int32 SeqNum { get; set; }
		[JsonProperty] public String Description { get; set; }
		[JsonProperty] public bool Active { get; set; }
		[JsonProperty] public String InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public String LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.OrderType GenerateModel()
        {
            // When Get finds a record for this SeqNum, that record is updated in place; otherwise
            // a blank record is created and filled. Every listed field is overwritten, including
            // the audit fields.
            Zenlavo.Model.Common.OrderType ordertype = Zenlavo.Model.Common.OrderType.Get(this.SeqNum) ?? new Zenlavo.Model.Common.OrderType();

            ordertype.SeqNum = this.SeqNum;
            ordertype.Description = this.Description;
            ordertype.Inactive = (this.Active == false);
            ordertype.InsertedBy = this.InsertedBy;
            ordertype.InsertedDateTime = this.InsertedDateTime;
            ordertype.LastChangedBy = this.LastChangedBy;
            ordertype.LastChangedDateTime = this.LastChangedDateTime;

            return ordertype;
        }

		public override string ToString()
        {
        	return "OrderTypeJsonModel";
        }

        /// <summary>
        /// Two instances with the same SeqNum are equal even if their other fields differ, and this
        /// matches GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OrderTypeJsonModel)) return false;
            OrderTypeJsonModel mObj = (OrderTypeJsonModel)obj;

            return mObj.SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input list gives an empty list rather than null. Each element is converted in
        /// order, and a null element becomes a default-valued entry.
        /// </summary>
        public static List<OrderTypeJsonModel> ToJsonModel(List<Zenlavo.Model.Common.OrderType> models)
        {
            List<OrderTypeJsonModel> jsons = new List<OrderTypeJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsons.Add(new OrderTypeJsonModel(model));
                }
            }
            return jsons;
        }
    }
}
