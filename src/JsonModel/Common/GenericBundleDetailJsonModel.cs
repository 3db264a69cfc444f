/*
 * Moves one generic bundle detail line between Zenlavo.Model.Common.GenericBundleDetail and JSON.
 * The model constructor copies the domain fields in, renames ColorDesc, DefaultQty and Store_Code,
 * and turns the nullable ColorSeqNum and PricelistSeqNum into plain ints. GenerateModel reverses
 * the copy onto the record found by SeqNum or onto a new one, and ToJsonModel wraps a list.
 * AssociatedProduct is part of the JSON shape, but neither direction of the copy touches it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Model;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class GenericBundleDetailJsonModel
	{

		#region Constructors

		/// <summary>
		/// Json.NET runs this before filling properties, so fields missing from the JSON keep these
		/// defaults. The defaults are mixed: ProdCode and the style and color text fields default
		/// to null, while Width, Length, Source, Units and the two supplier fields default to an
		/// empty string.
		/// </summary>
		[JsonConstructor]
		private GenericBundleDetailJsonModel()
		{

			this.SeqNum = 0;

			this.BundleMasterSeqNum = 0;

			this.ProdCode = null;

			this.Style = null;

			this.PrivateStyle = null;

			this.StyleNumber = null;

			this.PrivateStyleNumber = null;

			this.ColorDescription = null;

			this.ColorNumber = null;

			this.ColorSeqNum = 0;

			this.PricelistSeqNum = 0;

			this.Width = "";

			this.Length = "";

			this.DefaultQuantity = 0;

			this.StoreCode = 0;

			this.Source = "";

			this.Units = "";

			this.Supplier = "";

			this.PrivateSupplier = "";

			this.AssociatedProduct = null;

			this.InsertedBy = "";

			this.InsertedDateTime = null;

			this.LastChangedBy = "";

			this.LastChangedDateTime = null;


		}

		/// <summary>
		/// With null nothing is copied and the defaults stand. AssociatedProduct is not set here
		/// and stays null.
		/// </summary>
		public GenericBundleDetailJsonModel(Zenlavo.Model.Common.GenericBundleDetail genericbundledetail) : this()
		{
			if (genericbundledetail != null)
			{

				this.SeqNum = genericbundledetail.SeqNum;

				this.BundleMasterSeqNum = genericbundledetail.BundleMasterSeqNum;

				this.ProdCode = genericbundledetail.ProdCode;

				this.Style = genericbundledetail.Style;

				this.PrivateStyle = genericbundledetail.PrivateStyle;

				this.StyleNumber = genericbundledetail.StyleNumber;

				this.PrivateStyleNumber = genericbundledetail.PrivateStyleNumber;

				this.ColorDescription = genericbundledetail.ColorDesc;

				this.ColorNumber = genericbundledetail.ColorNumber;

				// A null ColorSeqNum becomes 0 because the JSON property is a plain int; for
				// example, null gives 0 and 42 gives 42. PricelistSeqNum on the next line is
				// handled the same way.
				this.ColorSeqNum = genericbundledetail.ColorSeqNum.HasValue ? genericbundledetail.ColorSeqNum.Value : 0;

				this.PricelistSeqNum = genericbundledetail.PricelistSeqNum.HasValue ? genericbundledetail.PricelistSeqNum.Value : 0;

				this.Width = genericbundledetail.Width;

				this.Length = genericbundledetail.Length;

				this.DefaultQuantity = genericbundledetail.DefaultQty;

				this.StoreCode = genericbundledetail.Store_Code;

				this.Source = genericbundledetail.Source;

				this.Units = genericbundledetail.Units;

				this.Supplier = genericbundledetail.Supplier;

				this.PrivateSupplier = genericbundledetail.PrivateSupplier;

				this.InsertedBy = genericbundledetail.InsertedBy;

				this.InsertedDateTime = genericbundledetail.InsertedDateTime;

				this.LastChangedBy = genericbundledetail.LastChangedBy;

				this.LastChangedDateTime = genericbundledetail.LastChangedDateTime;


			}
		}

		#endregion

		#region Properties

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int BundleMasterSeqNum { get; set; }

		[JsonProperty]
		public string ProdCode { get; set; }

		[JsonProperty]
		public string Style { get; set; }

		[JsonProperty]
		public string PrivateStyle { get; set; }

		[JsonProperty]
		public string StyleNumber { get; set; }

		[JsonProperty]
		public string PrivateStyleNumber { get; set; }

		[JsonProperty]
		public string ColorDescription { get; set; }

		[JsonProperty]
		public string ColorNumber { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

		[JsonProperty]
		public int PricelistSeqNum { get; set; }

		[JsonProperty]
		public string Width { get; set; }

		[JsonProperty]
		public string Length { get; set; }

		[JsonProperty]
		public double DefaultQuantity { get; set; }

		[JsonProperty]
		public int StoreCode { get; set; }

		[JsonProperty]
		public string Source { get; set; }

		[JsonProperty]
		public string Units { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		[JsonProperty]
		public string PrivateSupplier { get; set; }
		
		/// <summary>
		/// Only Json.NET deserialization or direct assignment sets this. The constructor leaves it
		/// null, and GenerateModel does not read it.
		/// </summary>
		[JsonProperty]
		public ProductFindDataRowJsonModel AssociatedProduct { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		#endregion

		#region Public Methods

		/// <summary>
		/// Starts from the stored record for SeqNum, or a new one when Get returns null, and
		/// overwrites every mapped field from this object. ColorSeqNum and PricelistSeqNum are
		/// written as ints, so a record that held null and went through the constructor comes back
		/// holding 0.
		/// </summary>
		public Zenlavo.Model.Common.GenericBundleDetail GenerateModel()
		{
			Zenlavo.Model.Common.GenericBundleDetail ret = Zenlavo.Model.Common.GenericBundleDetail.Get(this.SeqNum) ?? new Zenlavo.Model.Common.GenericBundleDetail();
			ret.SeqNum = this.SeqNum;
			ret.BundleMasterSeqNum = this.BundleMasterSeqNum;
			ret.ProdCode = this.ProdCode;
			ret.Style = this.Style;
			ret.PrivateStyle = this.PrivateStyle;
			ret.StyleNumber = this.StyleNumber;
			ret.PrivateStyleNumber = this.PrivateStyleNumber;
			ret.ColorDesc = this.ColorDescription;
			ret.ColorNumber = this.ColorNumber;
			ret.ColorSeqNum = this.ColorSeqNum;
			ret.PricelistSeqNum = this.PricelistSeqNum;
			ret.Width = this.Width;
			ret.Length = this.Length;
			ret.DefaultQty = this.DefaultQuantity;
			ret.Store_Code = this.StoreCode;
			ret.Source = this.Source;
			ret.Units = this.Units;
			ret.Supplier = this.Supplier;
			ret.PrivateSupplier = this.PrivateSupplier;
			ret.InsertedBy = this.InsertedBy;
			ret.InsertedDateTime = this.InsertedDateTime;
			ret.LastChangedBy = this.LastChangedBy;
			ret.LastChangedDateTime = this.LastChangedDateTime;


			return ret;

		}

		public override string ToString()
		{
			return "GenericBundleDetailJsonModel";
		}

		/// <summary>
		/// Equality and GetHashCode both use SeqNum only, so unsaved details that all sit at SeqNum
		/// 0 count as equal and collapse to one entry in a HashSet.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is null == false && obj is GenericBundleDetailJsonModel && ((GenericBundleDetailJsonModel)obj).SeqNum == this.SeqNum)
			{
				return true;
			}

			return false;
		}


		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns an empty list for a null input and keeps the input order otherwise. A null
		/// element still yields a model, built with all defaults.
		/// </summary>
		public static List<GenericBundleDetailJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GenericBundleDetail> models)
		{
			List<GenericBundleDetailJsonModel> ret = new List<GenericBundleDetailJsonModel>();

			if (models != null)
			{
				foreach (Zenlavo.Model.Common.GenericBundleDetail item in models)
				{
					ret.Add(new GenericBundleDetailJsonModel(item));
				}
			}

			return ret;
		}

		#endregion

	}
}
