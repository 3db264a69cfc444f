/*
 * Carries a ProductBundleMaster record across JSON in both directions. Domain objects are copied
 * in by the public constructor, or a list at a time by ToJsonModel. Json.NET builds instances
 * through the private constructor, and GenerateModel writes all fifteen values back onto a
 * ProductBundleMaster. That target is the one ProductBundleMaster.Get returns for SeqNum, or a new
 * instance when Get returns null. SeqNum alone defines equality and the hash code.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute()]
	public class ProductBundleMasterJsonModel
	{
		#region Properties
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int SeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string BundleName { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int PriceListSeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int ColorSeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string SKU { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int DefaultQty { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int Store_Code { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Source { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Width { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Length { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int OldBundleMasterSeqnum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string InsertedBy { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public DateTime? InsertedDateTime { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string LastChangedBy { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public DateTime? LastChangedDateTime { get; set; }

		#endregion Properties

		#region Constructors
		/// <summary>
		/// Json.NET uses this constructor because of the JsonConstructor attribute, so these are
		/// the values for properties missing from the JSON. SKU starts as null while the other
		/// strings, including Width and Length, start empty. The integer fields,
		/// OldBundleMasterSeqnum among them, start at 0.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor()]
		private ProductBundleMasterJsonModel()
		{
			this.SeqNum = 0;
			this.BundleName = "";
			this.PriceListSeqNum = 0;
			this.ColorSeqNum = 0;
			this.SKU = null;
			this.DefaultQty = 0;
			this.Store_Code = 0;
			this.Source = "";
			this.Width = "";
			this.Length = "";
			this.OldBundleMasterSeqnum = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// A null productbundlemaster keeps every default, including the null SKU. Otherwise all
		/// fifteen values are copied unchanged, so a null BundleName on the source replaces the
		/// empty default with null.
		/// </summary>
		public ProductBundleMasterJsonModel(ProductBundleMaster productbundlemaster): this()
		{
			if (productbundlemaster != null)
			{
				this.SeqNum = productbundlemaster.SeqNum;
				this.BundleName = productbundlemaster.BundleName;
				this.PriceListSeqNum = productbundlemaster.PriceListSeqNum;
				this.ColorSeqNum = productbundlemaster.ColorSeqNum;
				this.SKU = productbundlemaster.SKU;
				this.DefaultQty = productbundlemaster.DefaultQty;
				this.Store_Code = productbundlemaster.Store_Code;
				this.Source = productbundlemaster.Source;
				this.Width = productbundlemaster.Width;
				this.Length = productbundlemaster.Length;
				this.OldBundleMasterSeqnum = productbundlemaster.OldBundleMasterSeqnum;
				this.InsertedBy = productbundlemaster.InsertedBy;
				this.InsertedDateTime = productbundlemaster.InsertedDateTime;
				this.LastChangedBy = productbundlemaster.LastChangedBy;
				this.LastChangedDateTime = productbundlemaster.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Generate Model
		/// <summary>
		/// Looks up by SeqNum first so an existing record object is updated in place, and creates a
		/// new one only when Get returns null. OldBundleMasterSeqnum is copied like any other field
		/// and plays no part in the lookup. Members of the returned object that are not assigned
		/// here keep the values Get gave them.
		/// </summary>
		public ProductBundleMaster GenerateModel()
		{
			ProductBundleMaster productbundlemaster = Zenlavo.Model.Common.ProductBundleMaster.Get(this.SeqNum);
			if (productbundlemaster == null)
			{
				productbundlemaster = new ProductBundleMaster();
			}
			productbundlemaster.SeqNum = this.SeqNum;
			productbundlemaster.BundleName = this.BundleName;
			productbundlemaster.PriceListSeqNum = this.PriceListSeqNum;
			productbundlemaster.ColorSeqNum = this.ColorSeqNum;
			productbundlemaster.SKU = this.SKU;
			productbundlemaster.DefaultQty = this.DefaultQty;
			productbundlemaster.Store_Code = this.Store_Code;
			productbundlemaster.Source = this.Source;
			productbundlemaster.Width = this.Width;
			productbundlemaster.Length = this.Length;
			productbundlemaster.OldBundleMasterSeqnum = this.OldBundleMasterSeqnum;
			productbundlemaster.InsertedBy = this.InsertedBy;
			productbundlemaster.InsertedDateTime = this.InsertedDateTime;
			productbundlemaster.LastChangedBy = this.LastChangedBy;
			productbundlemaster.LastChangedDateTime = this.LastChangedDateTime;
			return productbundlemaster;
		}
		#endregion Generate Model

		#region Override
		public override string ToString()
		{
			return "ProductBundleMasterJsonModel";
		}

		/// <summary>
		/// Equality ignores every field but SeqNum: two bundles with SeqNum 3 and different
		/// DefaultQty values are equal. GetHashCode hashes the same single value to stay
		/// consistent.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && (obj is ProductBundleMasterJsonModel) && ((ProductBundleMasterJsonModel)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Null input yields an empty list, and a null element yields a defaulted model with SeqNum
		/// 0.
		/// </summary>
		public static List<ProductBundleMasterJsonModel> ToJsonModel(List<ProductBundleMaster> models)
		{
			List<ProductBundleMasterJsonModel> jsonModels = new List<ProductBundleMasterJsonModel>();
			if (models != null)
			{
				foreach (ProductBundleMaster model in models)
				{
					jsonModels.Add(new ProductBundleMasterJsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion Override
	}
}
