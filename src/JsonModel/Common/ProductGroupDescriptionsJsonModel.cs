/*
 * Maps product-group description records between the domain model and JSON. The key here is
 * spelled Seqnum, which differs from SeqNum in the other models. GenerateModel writes the JSON
 * values back onto the record that Get returns for Seqnum, or onto a new record. Equality and
 * hashing use only Seqnum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ProductGroupDescriptionsJsonModel
    {
        /// <summary>
        /// Invoked by Newtonsoft when deserializing. Fields missing from the JSON stay at 0, empty
        /// string or null.
        /// </summary>
        [JsonConstructor]
        private ProductGroupDescriptionsJsonModel()
        {
			Seqnum = 0;
			Description = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

        /// <summary>
        /// When the record is null, the defaults are kept.
        /// </summary>
        public ProductGroupDescriptionsJsonModel(Zenlavo.Model.Common.ProductGroupDescriptions productgroupdescriptions) : this()
        {
            if (productgroupdescriptions != null)
            {
				Seqnum = productgroupdescriptions.Seqnum;
				Description = productgroupdescriptions.Description;
				InsertedBy = productgroupdescriptions.InsertedBy;
				InsertedDateTime = productgroupdescriptions.InsertedDateTime;
				LastChangedBy = productgroupdescriptions.LastChangedBy;
				LastChangedDateTime = productgroupdescriptions.LastChangedDateTime;
			}
        }

		[JsonProperty] public Int32 Seqnum { get; set; }
		[JsonProperty] public String Description { get; set; }
		[JsonProperty] public String InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public String LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.ProductGroupDescriptions GenerateModel()
        {
            // An existing record for Seqnum is modified in place; otherwise a new record is
            // filled. Description and all four audit fields are overwritten.
            Zenlavo.Model.Common.ProductGroupDescriptions productgroupdescriptions = Zenlavo.Model.Common.ProductGroupDescriptions.Get(this.Seqnum) ?? new Zenlavo.Model.Common.ProductGroupDescriptions();

            productgroupdescriptions.Seqnum = this.Seqnum;
            productgroupdescriptions.Description = this.Description;
            productgroupdescriptions.InsertedBy = this.InsertedBy;
            productgroupdescriptions.InsertedDateTime = this.InsertedDateTime;
            productgroupdescriptions.LastChangedBy = this.LastChangedBy;
            productgroupdescriptions.LastChangedDateTime = this.LastChangedDateTime;

            return productgroupdescriptions;
        }

		public override string ToString()
        {
        	return "ProductGroupDescriptionsJsonModel";
        }

        /// <summary>
        /// Only Seqnum is compared, so two descriptions with the same key but different text are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ProductGroupDescriptionsJsonModel)) return false;
            ProductGroupDescriptionsJsonModel mObj = (ProductGroupDescriptionsJsonModel)obj;

            return mObj.Seqnum == this.Seqnum;
        }

        public override int GetHashCode()
        {
            return this.Seqnum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for a null argument. Otherwise there is one entry per element, in
        /// order, and a null element yields a default entry.
        /// </summary>
        public static List<ProductGroupDescriptionsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProductGroupDescriptions> models)
        {
            List<ProductGroupDescriptionsJsonModel> jsons = new List<ProductGroupDescriptionsJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsons.Add(new ProductGroupDescriptionsJsonModel(model));
                }
            }
            return jsons;
        }
    }
}
