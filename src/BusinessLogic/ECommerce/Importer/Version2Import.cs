/*
 * Runs the version-2, color-level import. The source records come back as cost-level products,
 * each carrying a sequence number, sender, account and FOB, and each is matched to existing
 * product SKUs. ColorLevelBeginning finds duplicates and builds the cost-level set for the import
 * type. It then calls ColorLevelLogic once per store code under store-specific pricing, or once
 * with store 0 otherwise. ColorLevelLogic picks one of four routes from the SKU matches: a
 * multi-header split, a matched-color move to a clone, an in-place update, or a new product.
 * Supplemental items, deletion of imported records and the optional price-list cleanup follow the
 * loop.
 */
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;
namespace Zenlavo.BusinessLogic.ECommerce.Importer
{
    public class Version2Import
    {

		#region Data Members

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Version2Import).FullName);

		#endregion Data Members

		#region Constructor

		public Version2Import(ECProductImportContext ecProductImportContext)
        {
			ECProductImportContext = ecProductImportContext;
        }

        #endregion Constructor

        #region Properties

        private ECProductImportContext ECProductImportContext { get; set; }

        #endregion Properties

        public void ImportProductsFromEC(EcommerceImportParameters importParameters)
		{
			ColorLevelBeginning(importParameters);
			
			if (importParameters.ECAssociatedProduct)
			{
				int costAction = 1;
				int resetEc832Status = 0;
				ECProductImportContext.SupplementalItems(costAction, resetEc832Status);
			}

			ECProductImportContext.DeleteImportedRecords();

			// Runs last, after the imported records have been deleted.
			if (importParameters.ECColorCostHeaderDelete)
			{
				ECProductImportContext.DeleteEcommercePriceListRecordsMissingColorDesc();
			}
		}

		private void ColorLevelBeginning(Zenlavo.BusinessLogic.ECommerce.Importer.EcommerceImportParameters importParameters)
		{
			// Duplicates are found before the primary-file temp table is dropped and the
			// cost-level set is rebuilt. The duplicates temp table is dropped only after every
			// product has been processed.
			ECProductImportContext.FindDuplicatesInProducts();

			ECProductImportContext.ECTempTableRepo.DropECPrimaryFileTempTable();

			ECProductImportContext.CreateCostLevelProducts_Version2(importParameters.ImportProcessType);

			foreach ((int SeqNum, string SenderId, string AccountNumber, string FOB) costLevelProduct in ECProductImportContext.RetrieveCostLevelProducts_Version2())
			{
				ECProductImportContext.GetStyle(costLevelProduct.SeqNum);

				if (importParameters.StoreSpecificPricing)
				{
					// Store codes are looked up by sender and account, so an empty list means the
					// product is skipped entirely for this run.
					var storeList = ECProductImportContext.GetECStoreSpecificStoreCodes(costLevelProduct.SenderId, costLevelProduct.AccountNumber);
					foreach (var store in storeList)
					{
						ColorLevelLogic(importParameters, costLevelProduct, store);
					}
				}
				else
				{
					var store = 0;
					ColorLevelLogic(importParameters, costLevelProduct, store);
				}

			}

			ECProductImportContext.ECTempTableRepo.DropDupliclatesECTempTable();
		}

		/// <summary>
		/// Only the store-specific query filters by store. Otherwise store is not passed on.
		/// </summary>
		private List<int> RetrieveDistinctProductSKUs(bool isStoreSpecificPricing, int store, int SeqNum, string SenderId, string AccountNumber, string FOB)
		{
			List<int> distinctSkus;
			if (isStoreSpecificPricing)
			{
				distinctSkus = ECProductImportContext.RetrieveDistinctProductSKUsStoreSpecific_Version2(SenderId, AccountNumber, FOB, SeqNum, store);
			}
			else
			{
				distinctSkus = ECProductImportContext.RetrieveDistinctProductSKUs_Version2(SenderId, AccountNumber, FOB, SeqNum);
			}
			return distinctSkus;
		}

		/// <summary>
		/// The route depends on the distinct SKU count. More than one SKU goes to the multi-header
		/// split. Exactly one goes to the matched-color move when RetrieveExtraSKUCount is
		/// positive, and is updated in place otherwise. Zero adds a new product, except on
		/// after-download imports, where the record is left unimported. Example: SKUs [42] with an
		/// extra count of 0 update product 42 and its colors.
		/// </summary>
		private void ColorLevelLogic(EcommerceImportParameters importParameters, (int SeqNum, string SenderId, string AccountNumber, string FOB) costLevelProduct, int store)
		{
			Zenlavo.Model.Composite.EC832Product ec832Product = ECProductImportContext.GetEC832Product(costLevelProduct.SeqNum);
			var distinctSKUs = RetrieveDistinctProductSKUs(importParameters.StoreSpecificPricing, store, costLevelProduct.SeqNum, costLevelProduct.SenderId, costLevelProduct.AccountNumber, costLevelProduct.FOB);
			bool multipleSku = false;
			if (distinctSKUs.Count > 1)
			{
				multipleSku = true;
			}
			if (multipleSku)
			{
				ColorMove(importParameters, ec832Product, costLevelProduct, ECColorMoveProcess.MultipleHeaders, store);
			}
			else
			{
				bool newSKU = false;
				if (distinctSKUs.Count == 1)
				{
					int skuSeqNum = distinctSKUs[0];
					int extraSKUCount = ECProductImportContext.RetrieveExtraSKUCount(costLevelProduct.SeqNum, skuSeqNum);
					if (extraSKUCount > 0)
					{
						ColorMove(importParameters, ec832Product, costLevelProduct, ECColorMoveProcess.MoveMatchedColors, store);
					}
					else
					{
						try
						{
							ECProductImportContext.BeginTransaction();
							// Uses action code 0, as the version-1 update path does. The returned
							// product then drives the color update and the color add.
							var product = ECProductImportContext.UpdateProduct(ec832Product, skuSeqNum, costLevelProduct.FOB, 0, importParameters);
							ECProductImportContext.UpdateColor(product, costLevelProduct.SeqNum, importParameters.CopyBuyToSell);
							ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(costLevelProduct.SeqNum);

							if (importParameters.AddImportedColors)
							{
								// newSKU is never changed in this method, so false is passed here
								// and in the add path below.
								ECProductImportContext.AddColor(costLevelProduct.SeqNum, product.SeqNum, ec832Product.SenderID.Trim(), newSKU, importParameters.CopyBuyToSell);
							}
							ECProductImportContext.Commit();
						}
						catch (Exception e)
						{
							LOG.Error(e);
							ECProductImportContext.RollBack();
						}
					}
				}
				else if (importParameters.ImportProcessType != ECImportProcessType.After832Download)
				{
					try
					{
						ECProductImportContext.BeginTransaction();
						var product = ECProductImportContext.AddProduct(costLevelProduct.SeqNum, costLevelProduct.FOB, store, importParameters.CopyBuyToSell, importParameters.StoreSpecificPricing, importParameters.CommCostToZero, ec832Product);
						if (product != null && product.SeqNum > 0)
						{
							ECProductImportContext.AddColor(costLevelProduct.SeqNum, product.SeqNum, ec832Product.SenderID.Trim(), newSKU, importParameters.CopyBuyToSell);
							ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(costLevelProduct.SeqNum);
						}
						ECProductImportContext.Commit();
					}
					catch (Exception e)
					{
						LOG.Error(e);
						ECProductImportContext.RollBack();
					}
				}
			}
		}

		/// <summary>
		/// Any other process value does nothing.
		/// </summary>
		private void ColorMove(EcommerceImportParameters importParameters, EC832Product ec832Product, (int SeqNum, string SenderId, string AccountNumber, string FOB) costLevelProduct, ECColorMoveProcess process, int store)
		{
			if (process == ECColorMoveProcess.MultipleHeaders)
			{
				ColorMoveMultiHeaderProcess(importParameters, ec832Product, costLevelProduct, store);
			}
			else if (process == ECColorMoveProcess.MoveMatchedColors)
			{
				ColorMoveMatchedColorsProcess(importParameters, ec832Product, costLevelProduct, store);
			}
		}

		/// <summary>
		/// All SKUs for this product share one transaction, so a single failing SKU rolls back the
		/// whole split. SKUs with extra SKUs are cloned and their matching colors moved onto the
		/// clone. The others are updated in place and their color moves recorded. Colors still
		/// unmoved afterwards are added as new colors to whichever product the last SKU produced,
		/// and that step is skipped when the list was empty.
		/// </summary>
		private void ColorMoveMultiHeaderProcess(EcommerceImportParameters importParameters, EC832Product ec832Product, (int SeqNum, string SenderId, string AccountNumber, string FOB) costLevelProduct, int store)
		{
			Zenlavo.Model.Composite.Product newProduct = null;
			// Cleared once per cost-level product, while the multi-move table is cleared for each
			// cloned SKU.
			ECProductImportContext.TruncateECColorMoveTempTable();

			int distinctSKU;
			var multipleHeaderSkuList = ECProductImportContext.RetrieveMultipleHeaderList_Version2(costLevelProduct.SenderId, costLevelProduct.AccountNumber, costLevelProduct.FOB, costLevelProduct.SeqNum, store);
			try
			{
				ECProductImportContext.BeginTransaction();
				foreach (var sku in multipleHeaderSkuList)
				{
					int extraSKUCount = ECProductImportContext.GetProductExtraSKUCount(costLevelProduct.SeqNum, sku);
					distinctSKU = sku;
					if (extraSKUCount > 0)
					{
						newProduct = ECProductImportContext.CloneProduct(distinctSKU);
						ECProductImportContext.UpdateProduct(costLevelProduct.SeqNum, newProduct.SeqNum, costLevelProduct.FOB, 0, importParameters);
						ECProductImportContext.TruncateECMultiMoveTempTable();
						ECProductImportContext.GenerateECMultiMoveRecords(sku, costLevelProduct.SeqNum);
						ECProductImportContext.MoveColorsToClonedProduct(sku, newProduct.SeqNum);

						//Insert Merge ECColorCostChange records
						ECProductImportContext.InsertECColorCostChangeRecord(sku, newProduct.SeqNum, new Zenlavo.Model.Types.Date(DateTime.Today));

						ECProductImportContext.InsertRecordsIntoECColorMoveFromECMultiMove();
						ECProductImportContext.UpdateColor(newProduct, costLevelProduct.SeqNum, importParameters.CopyBuyToSell);
					}
					else
					{
						newProduct = ECProductImportContext.UpdateProduct(costLevelProduct.SeqNum, distinctSKU, costLevelProduct.FOB, 0, importParameters);
						ECProductImportContext.UpdateColor(newProduct, costLevelProduct.SeqNum, importParameters.CopyBuyToSell);
						ECProductImportContext.GenerateECColorMoveRecords(sku, costLevelProduct.SeqNum);
					}

				}

				if (ECProductImportContext.RetrieveUnmovedEC832ColorCount(costLevelProduct.SeqNum) > 0 && newProduct != null)
				{
					var newProductColor = true;
					ECProductImportContext.AddColor(costLevelProduct.SeqNum, newProduct.SeqNum, ec832Product.SenderID, newProductColor, importParameters.CopyBuyToSell);
				}

				ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(costLevelProduct.SeqNum);
				ECProductImportContext.Commit();
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ECProductImportContext.RollBack();
			}
		}

		/// <summary>
		/// Rows are walked in order, and a clone is made whenever skuSeqNum differs from the
		/// previous row's, so only adjacent rows share a clone. Example: (7,a),(7,b),(9,c) clones
		/// SKU 7 once and moves a and b to it, then clones SKU 9 and moves c. If the previous SKU
		/// number equals the new clone's SeqNum, that row is skipped without a move.
		/// </summary>
		private void ColorMoveMatchedColorsProcess(EcommerceImportParameters importParameters, Zenlavo.Model.Composite.EC832Product ec832Product, (int SeqNum, string SenderId, string AccountNumber, string FOB) costLevelProduct, int store)
		{
			Zenlavo.Model.Composite.Product newProduct = null;
			List<(int skuSeqNum, int colorSeqNum)> matchedColors;
			if (importParameters.StoreSpecificPricing)
			{
				matchedColors = ECProductImportContext.RetrieveMatchedColors_StoreSpecific_Version2(costLevelProduct.SenderId, costLevelProduct.AccountNumber, costLevelProduct.FOB, costLevelProduct.SeqNum, store);
			}
			else
			{
				matchedColors = ECProductImportContext.RetrieveMatchedColors_Version2(costLevelProduct.SenderId, costLevelProduct.AccountNumber, costLevelProduct.FOB, costLevelProduct.SeqNum);
			}
			int distinctSKU = 0;
			try
			{
				ECProductImportContext.BeginTransaction();
				foreach (var matchedColor in matchedColors)
				{
					if (distinctSKU != matchedColor.skuSeqNum)
					{
						newProduct = ECProductImportContext.CloneProduct(matchedColor.skuSeqNum);
						ECProductImportContext.UpdateProduct(costLevelProduct.SeqNum, newProduct.SeqNum, costLevelProduct.FOB, 0, importParameters);

						if (distinctSKU == newProduct.SeqNum)
						{
							continue;
						}
						else
						{
							distinctSKU = matchedColor.skuSeqNum;
						}
					}
					ECProductImportContext.MoveColorsToNewProduct(newProduct.SeqNum, matchedColor.skuSeqNum, matchedColor.colorSeqNum);
					
					//Insert Merge ECColorCostChange records
					ECProductImportContext.InsertECColorCostChangeRecord(matchedColor.colorSeqNum, matchedColor.skuSeqNum, newProduct.SeqNum, new Zenlavo.Model.Types.Date(DateTime.Today));
				}
				// The color update, the imported mark and the optional color add all use the last
				// clone made in the loop.
				ECProductImportContext.UpdateColor(newProduct, costLevelProduct.SeqNum, importParameters.CopyBuyToSell);
				ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(costLevelProduct.SeqNum);
				if (importParameters.AddImportedColors)
				{
					bool newColor = false;
					// Unlike the other add paths, the sender here comes from the cost-level tuple
					// and is not trimmed.
					ECProductImportContext.AddColor(costLevelProduct.SeqNum, newProduct.SeqNum, costLevelProduct.SenderId, newColor, importParameters.CopyBuyToSell);
				}
				ECProductImportContext.Commit();
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ECProductImportContext.RollBack();
			}
		}
		
	}
}
