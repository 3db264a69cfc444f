/*
 * Maps product-group cross-reference rows, which tie a price list and color to a group, between
 * the domain model and JSON. DeleteFromSet exists only on the JSON side. The constructor copies
 * the model's keys and audit fields, and GenerateModel applies them to the record that Get returns
 * for SeqNum, or to a new record. Identity is SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ProductGroupXREFJsonModel
    {
        /// <summary>
        /// Used for Newtonsoft deserialization. DeleteFromSet starts false unless the JSON sets it.
        /// </summary>
        [JsonConstructor]
        private ProductGroupXREFJsonModel()
        {
			SeqNum = 0;
			PricelistSeqnum = 0;
			ColorSeqnum = 0;
			GroupSeqnum = 0;
			DeleteFromSet = false;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

        /// <summary>
        /// A null cross-reference leaves the defaults. DeleteFromSet is not read from the model, so
        /// it is false after this constructor.
        /// </summary>
        public ProductGroupXREFJsonModel(Zenlavo.Model.Common.ProductGroupXREF productgroupxref) : this()
        {
            if (productgroupxref != null)
            {
				SeqNum = productgroupxref.SeqNum;
				PricelistSeqnum = productgroupxref.PricelistSeqnum;
				ColorSeqnum = productgroupxref.ColorSeqnum;
				GroupSeqnum = productgroupxref.GroupSeqnum;
				InsertedBy = productgroupxref.InsertedBy;
				InsertedDateTime = productgroupxref.InsertedDateTime;
				LastChangedBy = productgroupxref.LastChangedBy;
				LastChangedDateTime = productgroupxref.LastChangedDateTime;
			}
        }

		[JsonProperty] public Int32 SeqNum { get; set; }
		[JsonProperty] public Int32 PricelistSeqnum { get; set; }
		[JsonProperty] public Int32 ColorSeqnum { get; set; }
		[JsonProperty] public Int32 GroupSeqnum { get; set; }
		/// <summary>
		/// This property is not mapped in either direction by the constructor or GenerateModel, so
		/// only callers that read the JSON model can see it.
		/// </summary>
		[JsonProperty] public bool DeleteFromSet { get; set; }
		[JsonProperty] public String InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public String LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.ProductGroupXREF GenerateModel()
        {
            // Updates the record Get returns for SeqNum, or a new one, with the three
            // sequence-number keys and the audit fields. DeleteFromSet is not copied.
            Zenlavo.Model.Common.ProductGroupXREF productgroupxref = Zenlavo.Model.Common.ProductGroupXREF.Get(this.SeqNum) ?? new Zenlavo.Model.Common.ProductGroupXREF();

            productgroupxref.SeqNum = this.SeqNum;
            productgroupxref.PricelistSeqnum = this.PricelistSeqnum;
            productgroupxref.ColorSeqnum = this.ColorSeqnum;
            productgroupxref.GroupSeqnum = this.GroupSeqnum;
            productgroupxref.InsertedBy = this.InsertedBy;
            productgroupxref.InsertedDateTime = this.InsertedDateTime;
            productgroupxref.LastChangedBy = this.LastChangedBy;
            productgroupxref.LastChangedDateTime = this.LastChangedDateTime;

            return productgroupxref;
        }

		public override string ToString()
        {
        	return "ProductGroupXREFJsonModel";
        }

        /// <summary>
        /// Equality depends only on SeqNum, and GetHashCode matches it.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ProductGroupXREFJsonModel)) return false;
            ProductGroupXREFJsonModel mObj = (ProductGroupXREFJsonModel)obj;

            return mObj.SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list produces an empty list, and elements are converted in their original order.
        /// </summary>
        public static List<ProductGroupXREFJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProductGroupXREF> models)
        {
            List<ProductGroupXREFJsonModel> jsons = new List<ProductGroupXREFJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsons.Add(new ProductGroupXREFJsonModel(model));
                }
            }
            return jsons;
        }
    }
}
