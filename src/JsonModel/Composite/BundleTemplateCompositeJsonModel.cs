/*
 * Converts a BundleTemplateComposite to and from a JSON shape that carries header fields and one
 * of two detail lists, depending on whether the composite is a bundle or a template. The
 * converting constructor copies the header fields. Unless only the header is wanted, it also
 * copies the detail list that matches the type, sets the other list to null, and calls
 * LoadProducts. LoadProducts collects pricelist/color sequence pairs from the header and the
 * details, runs a single refresh-type product find, and attaches a product row to the header and
 * to each detail. AssociateProducts picks the row by pricelist sequence number and trims its
 * colors to the referenced one. GenerateModel works the other way: when SeqNum is nonzero it
 * reloads the stored composite and overwrites it with values from this object.
 */
using Zenlavo.BusinessLogic.Products;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using System.Collections.Generic;
using System;
using System.Linq;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Composite
{
	[JsonObject]
	public class BundleTemplateCompositeJsonModel
	{
		/// <summary>
		/// Starts both detail lists empty and with no associated product, so the converting
		/// constructor, which chains here, can Add to the lists.
		/// </summary>
		[JsonConstructor]
		private BundleTemplateCompositeJsonModel()
		{
			TemplateDetails = new List<GenericBundleDetailJsonModel>();
			BundleDetails = new List<ProductBundleDetailJsonModel>();
			AssociatedProduct = null;
		}

		public BundleTemplateCompositeJsonModel(BundleTemplateComposite inComposite, bool onlyHeader = false) : this()
		{
			CompositeType = inComposite.CompositeType;
			BundleName = inComposite.BundleName;
			SeqNum = inComposite.SeqNum;
			PriceListSeqNum = inComposite.PriceListSeqNum;
			ColorSeqNum = inComposite.ColorSeqNum;
			SKU = inComposite.SKU;
			Source = inComposite.Source;
			Store = inComposite.StoreCode;

			// In header-only mode the detail lists stay as the empty lists from the private
			// constructor, and LoadProducts is skipped, so AssociatedProduct stays null.
			if (onlyHeader)
			{
				switch (this.CompositeType)
				{
					// A bundle header blanks every product and color field, zeroes the prices and
					// roll cost, and sets Status to false.
					case BundleTemplateTypeFlag.Bundle:
						ProductCode = "";
						PrivateStyle = "";
						PrivateStyleNumber = "";
						Price1 = 0;
						CutPrice = 0;
						StyleNumber = "";
						ItemWidth = "";
						ItemLength = "";
						SupplierStyle = "";
						PrivateSupplier = "";
						Manufacturer = "";
						RollCost = 0;
						Units = "";

						PrivateColor = "";
						ColorDescription = "";
						ColorNumber = "";
						PrivateColorNumber = "";
						Status = false;
						break;
					// A template header keeps its product and color descriptions but still zeroes
					// Price1, CutPrice and RollCost.
					case BundleTemplateTypeFlag.Template:
						ProductCode = inComposite.ProductCode;
						PrivateStyle = inComposite.PrivateStyle;
						PrivateStyleNumber = inComposite.PrivateStyleNumber;
						Price1 = 0;
						CutPrice = 0;
						StyleNumber = inComposite.StyleNumber;
						ItemWidth = inComposite.ItemWidth;
						ItemLength = inComposite.ItemLength;
						SupplierStyle = inComposite.SupplierStyle;
						PrivateSupplier = inComposite.PrivateSupplier;
						Manufacturer = inComposite.Manufacturer;
						RollCost = 0;
						Units = inComposite.Units;
						PrivateColor = inComposite.PrivateColor;
						ColorDescription = inComposite.ColorDescription;
						ColorNumber = inComposite.ColorNum;
						PrivateColorNumber = inComposite.PrivateColorNumber;
						Status = inComposite.Status;
						break;
					// The default label falls through to Both, so any type other than Bundle or
					// Template throws here.
					default:
					case BundleTemplateTypeFlag.Both:
						throw new NotImplementedException();
				}
			}
			else
			{
				ProductCode = inComposite.ProductCode;
				PrivateStyle = inComposite.PrivateStyle;
				PrivateStyleNumber = inComposite.PrivateStyleNumber;
				Price1 = inComposite.Price1;
				CutPrice = inComposite.CutPrice;
				StyleNumber = inComposite.StyleNumber;
				ItemWidth = inComposite.ItemWidth;
				ItemLength = inComposite.ItemLength;
				SupplierStyle = inComposite.SupplierStyle;
				PrivateSupplier = inComposite.PrivateSupplier;
				Manufacturer = inComposite.Manufacturer;
				RollCost = inComposite.RollCost;
				Units = inComposite.Units;
				PrivateColor = inComposite.PrivateColor;
				ColorDescription = inComposite.ColorDescription;
				ColorNumber = inComposite.ColorNum;
				PrivateColorNumber = inComposite.PrivateColorNumber;
				Status = inComposite.Status;

				// Only the list that matches the type is filled; the other becomes null, which
				// LoadProducts checks for before iterating.
				switch (inComposite.CompositeType)
				{
					case BundleTemplateTypeFlag.Bundle:
						foreach (ProductBundleDetail pbd in inComposite.ProductBundleDetails)
						{
							BundleDetails.Add(new ProductBundleDetailJsonModel(pbd));
						}
						this.TemplateDetails = null;
						break;
					case BundleTemplateTypeFlag.Template:
						foreach (GenericBundleDetail gbd in inComposite.GenericBundleDetails)
						{
							TemplateDetails.Add(new GenericBundleDetailJsonModel(gbd));
						}
						this.BundleDetails = null;
						break;
					// By this point the header and product fields are already copied, but the
					// constructor still fails for Both and for unknown types, with a different
					// message for each.
					case BundleTemplateTypeFlag.Both:
						throw new System.Exception("Unable to convert from model to Json model because of invalid BundleTemplateType in this instance");
					default:
						throw new System.Exception("Unable to convert from model to Json model because of invalid BundleTemplateType (not implemented type)");
				}

				// Runs after the detail lists are filled, because it attaches products to those
				// same detail objects.
				LoadProducts();
			}
		}


		/// <summary>
		/// The seqNum of this object. 
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// Decides which branch the constructor and GenerateModel take, and which detail list is
		/// populated.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), BundleTemplateTypeFlag.Bundle)]
		public BundleTemplateTypeFlag CompositeType { get; set; }

		[JsonProperty]
		public string BundleName { get; set; }

		[JsonProperty]
		public int PriceListSeqNum { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

		[JsonProperty]
		public string SKU { get; set; }

		[JsonProperty]
		public string Source { get; set; }

		[JsonProperty]
		public int Store { get; set; }

		[JsonProperty]
		public string ProductCode { get; set; }

		[JsonProperty]
		public string PrivateStyle { get; set; }

		[JsonProperty]
		public string PrivateStyleNumber { get; set; }

		[JsonProperty]
		public double Price1 { get; set; }

		[JsonProperty]
		public double CutPrice { get; set; }

		[JsonProperty]
		public string StyleNumber { get; set; }

		[JsonProperty]
		public string ItemWidth { get; set; }
	
		[JsonProperty]
		public string ItemLength { get; set; }

		[JsonProperty]
		public string SupplierStyle { get; set; }

		[JsonProperty]
		public string PrivateSupplier { get; set; }

		[JsonProperty]
		public string Manufacturer { get; set; }

		[JsonProperty]
		public double RollCost { get; set; }

		[JsonProperty]
		public string Units { get; set; }

		[JsonProperty]
		public string PrivateColor { get; set; }

		[JsonProperty]
		public string ColorDescription { get; set; }

		[JsonProperty]
		public string ColorNumber { get; set; }

		[JsonProperty]
		public string PrivateColorNumber { get; set; }

		[JsonProperty]
		public bool Status { get; set; }

		/// <summary>
		/// Filled only for templates; a converted bundle has null here.
		/// </summary>
		[JsonProperty]
		public List<GenericBundleDetailJsonModel> TemplateDetails { get; set; }

		/// <summary>
		/// Filled only for bundles; a converted template has null here.
		/// </summary>
		[JsonProperty]
		public List<ProductBundleDetailJsonModel> BundleDetails { get; set; }

		/// <summary>
		/// Set by LoadProducts from the header's PriceListSeqNum; stays null when that is zero or
		/// no product row matches it.
		/// </summary>
		[JsonProperty]
		public ProductFindDataRowJsonModel AssociatedProduct { get; set; }

    /// <summary>
    /// Builds a composite of this object's type. With a nonzero SeqNum, the stored composite is
    /// reloaded through Get, and its first result is overwritten, so fields not assigned below keep
    /// their stored values. First throws if nothing is found. With SeqNum zero, the fresh composite
    /// is used. Both and unknown types throw.
    /// </summary>
    public BundleTemplateComposite GenerateModel()
    {
      BundleTemplateComposite bundle = new BundleTemplateComposite(CompositeType);
      
      bundle.CompositeType = CompositeType;         

      switch(bundle.CompositeType)
      {
        case BundleTemplateTypeFlag.Bundle:
          if (this.SeqNum != 0)
          {
            bundle = BundleTemplateComposite.Get(this.SeqNum, CompositeType).First();
          }
          // A bundle takes only its name, pricelist, color, source, sequence number, SKU and store
          // from the JSON; product, price and color description fields are ignored.
          bundle.BundleName = BundleName;         
          bundle.PriceListSeqNum = PriceListSeqNum;
          bundle.ColorSeqNum = ColorSeqNum;
          // A null Source keeps the loaded or default value for bundles, whereas the template
          // branch copies Source even when it is null.
          if (Source != null) bundle.Source = Source;
          bundle.SeqNum = SeqNum;
          bundle.SKU = SKU;
          bundle.StoreCode = Store;

          List<ProductBundleDetail> bundleList = new List<ProductBundleDetail>();
          // BundleDetails must be non-null here; each detail converts itself into a model.
          foreach (ProductBundleDetailJsonModel jModel in BundleDetails)
          {
            bundleList.Add(jModel.GenerateModel());
          }
          bundle.ProductBundleDetails = bundleList;

          if (bundle.GenericBundleDetails != null)
            bundle.GenericBundleDetails = null;
          break;
        case BundleTemplateTypeFlag.Template:
          if (this.SeqNum != 0)
          {
            bundle = BundleTemplateComposite.Get(this.SeqNum, CompositeType).First();
          }
          // A template takes product description fields, but not SKU, store, prices, roll cost,
          // manufacturer, private color fields or status.
          bundle.BundleName = BundleName;
          bundle.PriceListSeqNum = PriceListSeqNum;
          bundle.ColorSeqNum = ColorSeqNum;
          bundle.Source = Source;
          bundle.SeqNum = SeqNum;
          bundle.ProductCode = ProductCode;
          bundle.PrivateStyle = PrivateStyle;
          bundle.PrivateStyleNumber = PrivateStyleNumber;
          bundle.StyleNumber = StyleNumber;
          bundle.ColorDescription = ColorDescription;
          bundle.ItemWidth = ItemWidth;
          bundle.ItemLength = ItemLength;
          bundle.ColorNum = ColorNumber;
          bundle.SupplierStyle = SupplierStyle;
          bundle.PrivateSupplier = PrivateSupplier;
          bundle.Units = Units;

          // Runs only for a stored template, after the JSON values have been assigned.
          if (this.SeqNum != 0)
            bundle.RefreshLocalValuesFromSeqNums();

          List<GenericBundleDetail> gbdList = new List<GenericBundleDetail>();
          // TemplateDetails must be non-null here.
          foreach (GenericBundleDetailJsonModel jModel in TemplateDetails)
          {
            gbdList.Add(jModel.GenerateModel());
          }
          bundle.GenericBundleDetails = gbdList;
          // Clearing the product details leaves the model holding only the generic detail kind.
          bundle.ProductBundleDetails = null;
          break;
        case BundleTemplateTypeFlag.Both:
        default:
          throw new NotImplementedException();
      }
      return bundle;
    }

    /// <summary>
    /// Collects (pricelist, color) pairs: the header's pair only when its pricelist is nonzero,
    /// every bundle detail's pair, and a template detail's pair only when its pricelist is nonzero.
    /// Duplicates are not removed. It then runs one refresh find for all the pairs and gives each
    /// element the matching row, if there is one.
    /// </summary>
    void LoadProducts()
		{
			try
			{
				List<ProductSequenceNumber> productRefreshList = new List<ProductSequenceNumber>();

				//if there is an existing link, lets put it on the refresh just in case something in that particular pricelist/color has been edited
				if (this.PriceListSeqNum != 0)
				{
					if (this.ColorSeqNum == 0)
					{
						productRefreshList.Add(ProductSequenceNumber.Add(this.PriceListSeqNum, 0));
					}
					else
					{
						productRefreshList.Add(ProductSequenceNumber.Add(this.PriceListSeqNum, this.ColorSeqNum));
					}
				}

				if (this.BundleDetails != null)
				{
					// Unlike template details, bundle details are added even when their pricelist
					// sequence number is zero.
					foreach (ProductBundleDetailJsonModel pbd in this.BundleDetails)
					{
						if (pbd.ColorSeqNum == 0)
						{
							productRefreshList.Add(ProductSequenceNumber.Add(pbd.PriceListSeqNum, 0));
						}
						else
						{
							productRefreshList.Add(ProductSequenceNumber.Add(pbd.PriceListSeqNum, pbd.ColorSeqNum));
						}
					}
				}

				if (this.TemplateDetails != null)
				{
					foreach (GenericBundleDetailJsonModel gbd in this.TemplateDetails)
					{
						if (gbd.PricelistSeqNum != 0)
						{
							if (gbd.ColorSeqNum == 0)
							{
								productRefreshList.Add(ProductSequenceNumber.Add(gbd.PricelistSeqNum, 0));
							}
							else
							{
								productRefreshList.Add(ProductSequenceNumber.Add(gbd.PricelistSeqNum, gbd.ColorSeqNum));
							}
						}
					}
				}

				ProductFind pFind = new ProductFind();
				// A refresh find loads rows for the listed pairs, and IncludeColors asks for their
				// color rows, which AssociateProducts then trims.
				pFind.ProductFindType = ProductFindType.Refresh;
				pFind.IncludeColors = true;

				foreach (ProductSequenceNumber psn in productRefreshList)
				{
					pFind.ProductRefreshList.Add(psn);
				}
				// The result is looked up by pricelist sequence number, so one dictionary serves
				// the header and every detail.
				Dictionary<int, ProductFindDataRow> prodDict = ProductFindDataRow.Dictionary(pFind);

				// The header is matched first, then each detail; an element with no match keeps
				// its current AssociatedProduct.
				ProductFindDataRow prod = AssociateProducts(prodDict, this.PriceListSeqNum, this.ColorSeqNum);
				if (prod != null)
					this.AssociatedProduct = new ProductFindDataRowJsonModel(prod);

				if (this.BundleDetails != null)
				{
					foreach (ProductBundleDetailJsonModel pbd in this.BundleDetails)
					{
						prod = AssociateProducts(prodDict, pbd.PriceListSeqNum, pbd.ColorSeqNum);
						if (prod != null)
							pbd.AssociatedProduct = new ProductFindDataRowJsonModel(prod);
					}
				}

				if (this.TemplateDetails != null)
				{
					foreach (GenericBundleDetailJsonModel gbd in this.TemplateDetails)
					{
						prod = AssociateProducts(prodDict, gbd.PricelistSeqNum, gbd.ColorSeqNum);
						if (prod != null)
							gbd.AssociatedProduct = new ProductFindDataRowJsonModel(prod);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Returns null when the dictionary is empty, or when psn is null, zero or not a key.
		/// Otherwise it copies the row and, if csn is nonzero and the row has colors, removes every
		/// color whose ColorSeqNum differs from csn. If no color matches csn, all colors are
		/// removed.
		/// </summary>
		private static ProductFindDataRow AssociateProducts(Dictionary<int, ProductFindDataRow> productDict, int? psn, int? csn)
		{
			ProductFindDataRow prodResult = null;
			if (productDict.Count() > 0 && psn.HasValue && psn != 0 && productDict.ContainsKey(psn.Value))
			{
				ProductFindDataRow prod = null;
				productDict.TryGetValue(psn.Value, out prod);
				prodResult = ProductFindDataRow.Copy(prod);

				//if there is a color referenced in this element lets assume a single color relationship, remove other colors if they are detected
				if (csn.HasValue && csn != 0 && prodResult.ColorDR.Count > 0)
				{
					List<int> removeIndexCollection = new List<int>();
					foreach (ColorFindDataRow cfdr in prodResult.ColorDR)
					{
						if (csn != cfdr.ColorSeqNum)
						{
							// Indexes are recorded rather than removed on the spot, because
							// removing from ColorDR inside the foreach would break the
							// enumeration.
							removeIndexCollection.Add(prodResult.ColorDR.IndexOf(cfdr));
						}
					}

					//sort them largest to smallest so that we can loop through the indexes
					//without corrupting our collection
					if (removeIndexCollection.Count > 0)
					{
						// Removing from the highest index down keeps the lower indexes valid. For
						// colors [5,7,9] with csn 7, the recorded indexes are 0 and 2; removing 2
						// and then 0 leaves [7]. Removing 0 first would shift 9 to index 1, so
						// removing index 2 would then fail.
						removeIndexCollection.Sort();
						removeIndexCollection.Reverse();
						foreach (int i in removeIndexCollection)
						{
							prodResult.ColorDR.RemoveAt(i);
						}
					}
				}
			}
			return prodResult;
		}
	}
}
