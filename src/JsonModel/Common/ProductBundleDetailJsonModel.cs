/*
 * Maps product bundle detail rows between the domain model and JSON. Store_Code and DefaultQty are
 * renamed to Store and DefaultQuantity. It also adds an AssociatedProduct property that exists
 * only on the JSON side. The constructor copies model values in, and GenerateModel applies them to
 * the record that Get returns for SeqNum, or to a new record. Equals and GetHashCode depend only
 * on SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ProductBundleDetailJsonModel
    {
        /// <summary>
        /// Newtonsoft deserialization goes through this constructor. SKU and AssociatedProduct
        /// start as null, while the other strings start empty.
        /// </summary>
        [JsonConstructor]
        private ProductBundleDetailJsonModel()
        {
			SeqNum = 0;
			AssociatedProduct = null;
			BundleSeqNum = 0;
			PriceListSeqNum = 0;
			ColorSeqNum = 0;
			SKU = null;
			DetailName = "";
			DefaultQuantity = 0;
			Store = 0;
			Source = "";
			Width = "";
			Length = "";
			OldBundleDetailSeqnum = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

        /// <summary>
        /// A null detail leaves every default. The model has no counterpart for AssociatedProduct,
        /// so it stays null here.
        /// </summary>
        public ProductBundleDetailJsonModel(Zenlavo.Model.Common.ProductBundleDetail productbundledetail) : this()
        {
            if (productbundledetail != null)
            {
				SeqNum = productbundledetail.SeqNum;
				BundleSeqNum = productbundledetail.BundleSeqNum;
				PriceListSeqNum = productbundledetail.PriceListSeqNum;
				ColorSeqNum = productbundledetail.ColorSeqNum;
				SKU = productbundledetail.SKU;
				DetailName = productbundledetail.DetailName;
				// DefaultQty becomes DefaultQuantity and Store_Code becomes Store, and
				// GenerateModel maps both back.
				DefaultQuantity = productbundledetail.DefaultQty;
				Store = productbundledetail.Store_Code;
				Source = productbundledetail.Source;
				Width = productbundledetail.Width;
				Length = productbundledetail.Length;
				OldBundleDetailSeqnum = productbundledetail.OldBundleDetailSeqnum;
				InsertedBy = productbundledetail.InsertedBy;
				InsertedDateTime = productbundledetail.InsertedDateTime;
				LastChangedBy = productbundledetail.LastChangedBy;
				LastChangedDateTime = productbundledetail.LastChangedDateTime;
			}
        }

		[JsonProperty] public Int32 SeqNum { get; set; }
		/// <summary>
		/// Typed as a grid data-source row. The model constructor and GenerateModel never read or
		/// write it, so it only carries whatever the JSON supplies.
		/// </summary>
		[JsonProperty] public Zenlavo.JsonModel.GridDataSources.ProductFindDataRowJsonModel AssociatedProduct { get; set; }
		[JsonProperty] public Int32 BundleSeqNum { get; set; }
		[JsonProperty] public Int32 PriceListSeqNum { get; set; }
		[JsonProperty] public Int32 ColorSeqNum { get; set; }
		[JsonProperty] public String SKU { get; set; }
		[JsonProperty] public String DetailName { get; set; }
		[JsonProperty] public Int32 DefaultQuantity { get; set; }
		[JsonProperty] public Int32 Store { get; set; }
		[JsonProperty] public String Source { get; set; }
		[JsonProperty] public String Width { get; set; }
		[JsonProperty] public String Length { get; set; }
		[JsonProperty] public Int32 OldBundleDetailSeqnum { get; set; }
		[JsonProperty] public String InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public String LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.ProductBundleDetail GenerateModel()
        {
            // Updates the record Get finds for SeqNum, or a new one. It copies every property
            // except AssociatedProduct, including the audit fields.
            Zenlavo.Model.Common.ProductBundleDetail productbundledetail = Zenlavo.Model.Common.ProductBundleDetail.Get(this.SeqNum) ?? new Zenlavo.Model.Common.ProductBundleDetail();

            productbundledetail.SeqNum = this.SeqNum;
            productbundledetail.BundleSeqNum = this.BundleSeqNum;
            productbundledetail.PriceListSeqNum = this.PriceListSeqNum;
            productbundledetail.ColorSeqNum = this.ColorSeqNum;
            productbundledetail.SKU = this.SKU;
            productbundledetail.DetailName = this.DetailName;
            // Each renamed property is written back under the model's original name.
            productbundledetail.DefaultQty = this.DefaultQuantity;
            productbundledetail.Store_Code = this.Store;
            productbundledetail.Source = this.Source;
            productbundledetail.Width = this.Width;
            productbundledetail.Length = this.Length;
            productbundledetail.OldBundleDetailSeqnum = this.OldBundleDetailSeqnum;
            productbundledetail.InsertedBy = this.InsertedBy;
            productbundledetail.InsertedDateTime = this.InsertedDateTime;
            productbundledetail.LastChangedBy = this.LastChangedBy;
            productbundledetail.LastChangedDateTime = this.LastChangedDateTime;

            return productbundledetail;
        }

		public override string ToString()
        {
        	return "ProductBundleDetailJsonModel";
        }

        /// <summary>
        /// Identity is SeqNum alone, so two details with SeqNum 3 compare equal regardless of
        /// quantity or SKU.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ProductBundleDetailJsonModel)) return false;
            ProductBundleDetailJsonModel mObj = (ProductBundleDetailJsonModel)obj;

            return mObj.SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list, and each element is wrapped in order.
        /// </summary>
        public static List<ProductBundleDetailJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProductBundleDetail> models)
        {
            List<ProductBundleDetailJsonModel> jsons = new List<ProductBundleDetailJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsons.Add(new ProductBundleDetailJsonModel(model));
                }
            }
            return jsons;
        }
    }
}
