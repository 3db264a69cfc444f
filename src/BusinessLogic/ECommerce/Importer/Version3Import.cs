/*
 * Runs the product import from stored EC 832 product data. ImportProductsFromEC first processes
 * every cost-level product. It then optionally calls SupplementalItems, calls
 * DeleteImportedRecords and, if requested, deletes price-list records missing a color description.
 * For each cost-level product, ColorLevelLogic counts existing products matching its sender,
 * account, FOB and unique ID, then updates several, updates one, or creates a new product and
 * moves existing SKUs to it, and finally inactivates SKUs not sent. Product writes run in
 * transactions on the shared context, and errors are logged and rolled back rather than rethrown,
 * so one product's failure does not stop the rest.
 */
using NLog;
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.ECommerce.Importer
{
    public class Version3Import
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Version3Import).FullName);

        public Version3Import(ECProductImportContext ecProductImportContext)
        {
            this.ECProductImportContext = ecProductImportContext;
        }

        /// <summary>
        /// One context instance carries all reads, writes and the current transaction, so
        /// BeginTransaction, Commit and RollBack here act on whatever that context has open.
        /// </summary>
        private ECProductImportContext ECProductImportContext { get; set; }

        //****************************************************************************************************************
        // This is a controlling method intended to be used as the main point of control for the EDI 832 RMS Import.
        //****************************************************************************************************************
        public void ImportProductsFromEC(EcommerceImportParameters importParameters)
        {
            ColorLevelBeginning_Version3(importParameters);

            if (importParameters.ECAssociatedProduct)
            {
                // SupplementalItems receives 1 and 0, named here as the active and inactive
                // values.
                int makeActive = 1;
                int makeInactive = 0;
                ECProductImportContext.SupplementalItems(makeActive, makeInactive);
            }
            // Runs only after every cost-level product has been processed; those steps record
            // processed products through AddECIMPECImportedRecord.
            ECProductImportContext.DeleteImportedRecords();
            if (importParameters.ECColorCostHeaderDelete)
            {
                ECProductImportContext.DeleteEcommercePriceListRecordsMissingColorDesc();
            }
        }

        private void ColorLevelBeginning_Version3(EcommerceImportParameters importParameters)
        {
            // Duplicate detection and dropping the primary temp table come before the cost-level
            // products are built and read back. The duplicates temp table is dropped only after
            // the loop.
            ECProductImportContext.FindDuplicatesInProducts();
            ECProductImportContext.ECTempTableRepo.DropECPrimaryFileTempTable();
            ECProductImportContext.CreateCostLevelProducts_Version3(importParameters.ImportProcessType);
            // Each tuple holds seq num, sender ID, account number, FOB and unique ID, in that
            // order, as they are passed to the lookups below.
            var costLevelProducts = ECProductImportContext.RetrieveCostLevelProducts_Version3();
            foreach (var costLevelProduct in costLevelProducts)
            {
                ECProductImportContext.GetStyle(costLevelProduct.Item1);

                if (importParameters.StoreSpecificPricing)
                {
                    var stores = ECProductImportContext.GetECStoreSpecificStoreCodes(costLevelProduct.Item2, costLevelProduct.Item3);
                    foreach (var store in stores)
                    {
                        ColorLevelLogic(importParameters, costLevelProduct, store);
                    }
                }
                else
                {
                    // Without store-specific pricing the product is handled once with store 0, and
                    // the retrieve and inactivate helpers ignore the store value on that path.
                    var store = 0;
                    ColorLevelLogic(importParameters, costLevelProduct, store);
                }
            }
            ECProductImportContext.ECTempTableRepo.DropDupliclatesECTempTable();
        }

        private void ColorLevelLogic(EcommerceImportParameters importParameters,
                (int Item1, string Item2, string Item3, string Item4, string Item5) costLevelProduct,
                int store)
        {
            var ec832Product = ECProductImportContext.GetEC832Product(costLevelProduct.Item1);
            // The inactive date is taken once per call, so the SKU moves and the final
            // inactivation share the same timestamp.
            var inactiveDate = new Date(DateTime.Now);
            var productSeqNums = RetrieveDistinctProductSKUs_Version3(importParameters.StoreSpecificPricing, store, costLevelProduct.Item1, costLevelProduct.Item2, costLevelProduct.Item3, costLevelProduct.Item4, costLevelProduct.Item5);
            // Branches on how many existing product seq nums match by unique ID. For example, 3
            // goes to the multi-product update, 1 to the single update and 0 to creating a
            // product.
            if (productSeqNums.Count > 1)
            {
                // If the SKUs exist in many different styles, deal with that situation first.
                UpdateMultipleProductMatch(importParameters, ec832Product, costLevelProduct, store);
            }
            else if (productSeqNums.Count == 1)
            {
                // If the SKUs exist in this style, match and update that
                var colorMove = false;
                var productSeqNum = productSeqNums[0];
                UpdateSingleProductMatch(importParameters, ec832Product, costLevelProduct, store, colorMove, productSeqNum);
            }
            else
            {
                // If the UniqueID is not matched, see if the SKUs are still active
                var skus = RetrieveDistinctProductSKUs_Version2(importParameters.StoreSpecificPricing, store, costLevelProduct.Item1, costLevelProduct.Item2, costLevelProduct.Item3, costLevelProduct.Item4);
                var colorMove = false;
                var productMatched = CreateNewProduct(importParameters, ec832Product, costLevelProduct, store, colorMove);
                // SKUs are moved only when a product was created. A null result, from
                // after-download mode or a failed insert, leaves them where they are.
                if (productMatched != null && skus.Count > 0)
                {
                    foreach (var sku in skus)
                    {
                        // Move the SKU to the product seq_num found in the above method
                        MoveMatchedSKUForUniqueIDMismatch(sku, productMatched.SeqNum, costLevelProduct.Item1, inactiveDate);
                    }
                }
            }
            // Runs after every branch and outside any transaction, including when the update or
            // create above rolled back.
            InactivateSKUNotSent(importParameters.StoreSpecificPricing, store, costLevelProduct.Item1, costLevelProduct.Item2, costLevelProduct.Item3, costLevelProduct.Item4, costLevelProduct.Item5, inactiveDate);
        }

        private void InactivateSKUNotSent(bool isStoreSpecific, int store, int seqNum, string senderId, string accountNumber, string fob, string uniqueID, Date inactiveDate)
        {
            if (isStoreSpecific)
            {
                ECProductImportContext.UpdateMatchedUniqueIDMissingSKUStoreSpecific(senderId, accountNumber, fob, uniqueID, seqNum, store, inactiveDate);
            }
            else
            {
                ECProductImportContext.UpdateMatchedUniqueIDMissingSKU(senderId, accountNumber, fob, uniqueID, seqNum, inactiveDate);
            }
        }

        /// <summary>
        /// Returns null without touching data when the process type is After832Download, and also
        /// when the insert throws. Color and imported-record rows are added only when AddProduct
        /// returns a positive seq num; otherwise the transaction still commits.
        /// </summary>
        private Product CreateNewProduct(EcommerceImportParameters importParameters, EC832Product ec832Product, (int Item1, string Item2, string Item3, string Item4, string Item5) costLevelProduct, int store, bool colorMove)
        {
            Product product = null;
            if (importParameters.ImportProcessType != ECImportProcessType.After832Download)
            {
                try
                {
                    ECProductImportContext.BeginTransaction();
                    product = ECProductImportContext.AddProduct(costLevelProduct.Item1, costLevelProduct.Item4, store, importParameters.CopyBuyToSell, importParameters.StoreSpecificPricing, importParameters.CommCostToZero, ec832Product);
                    if (product?.SeqNum > 0)
                    {
                        ECProductImportContext.AddColor(costLevelProduct.Item1, product.SeqNum, ec832Product.SenderID.Trim(),
                                                        colorMove, importParameters.CopyBuyToSell);
                        ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(costLevelProduct.Item1);
                    }
                    ECProductImportContext.Commit();
                }
                catch (Exception ex)
                {
                    product = null;
                    LOG.Error(ex);
                    ECProductImportContext.RollBack();
                }
            }

            return product;
        }

        private void UpdateSingleProductMatch(EcommerceImportParameters importParameters, EC832Product ec832Product, (int Item1, string Item2, string Item3, string Item4, string Item5) costLevelProduct, int store, bool colorMove, int productSeqNum)
        {
            try
            {
                var inactiveDate = new Date();
                // The extra-SKU count is read before BeginTransaction. When it is above 0,
                // DeactivateMissingSKUs runs inside the transaction ahead of the product update.
                var extraSKUsCount = ECProductImportContext.RetrieveExtraSKUCount(costLevelProduct.Item1, productSeqNum);

                ECProductImportContext.BeginTransaction();
                if ( extraSKUsCount > 0 )
                {
                    DeactivateMissingSKUs(costLevelProduct.Item1, productSeqNum, inactiveDate);
                }
                // Store is passed as 0 here rather than the store argument. Colors are updated
                // from the returned product, and imported colors are added only when
                // AddImportedColors is set.
                var productNew = ECProductImportContext.UpdateProduct(ec832Product, productSeqNum, costLevelProduct.Item4, 0, importParameters);
                ECProductImportContext.UpdateColor(productNew, costLevelProduct.Item1, importParameters.CopyBuyToSell);
                ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(costLevelProduct.Item1);
                if (importParameters.AddImportedColors)
                {
                    ECProductImportContext.AddColor(costLevelProduct.Item1, productNew.SeqNum, ec832Product.SenderID.Trim(), colorMove, importParameters.CopyBuyToSell);
                }
                ECProductImportContext.Commit();
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ECProductImportContext.RollBack();
            }
        }

        /// <summary>
        /// Passes straight through to the context; callers supply the EC product seq num first and
        /// a matched product seq num second.
        /// </summary>
        private void DeactivateMissingSKUs(int ecColorProductSeqNum, int colorDescSeqNum, Date inactiveDate)
        {
            ECProductImportContext.DeactivateMissingSKUs(ecColorProductSeqNum, colorDescSeqNum, inactiveDate);
        }

        private void UpdateMultipleProductMatch(EcommerceImportParameters importParameters, EC832Product ec832Product, (int Item1, string Item2, string Item3, string Item4, string Item5) costLevelProduct, int store)
        {
            Product productNew = null;
            // Truncated before the header list is read and before the transaction opens.
            ECProductImportContext.TruncateECColorMoveTempTable();
            var inactiveDate = new Date();
            var oldProd = 0;
            var multipleHeaderList = ECProductImportContext.RetrieveMultipleHeaderList_Version3(costLevelProduct.Item2, costLevelProduct.Item3, costLevelProduct.Item4, costLevelProduct.Item1, store, costLevelProduct.Item5);
            try
            {
                ECProductImportContext.BeginTransaction();
                // All matched products are updated in one transaction, so an exception on any of
                // them rolls back the updates to every one. oldProd keeps the first seq num in the
                // list, and imported colors are attached only to that product.
                foreach (var oldProductSeqNum in multipleHeaderList)
                {
                    var extraSKUCount = ECProductImportContext.GetProductExtraSKUCount(costLevelProduct.Item1, oldProductSeqNum);
                    if (oldProd == 0)
                    {
                        oldProd = oldProductSeqNum;
                    }

                    if (extraSKUCount > 0)
                    {
                        DeactivateMissingSKUs(costLevelProduct.Item1, oldProductSeqNum, inactiveDate);
                    }

                    productNew = ECProductImportContext.UpdateProduct(costLevelProduct.Item1, oldProductSeqNum, costLevelProduct.Item4, 0, importParameters);
                    ECProductImportContext.UpdateColor(productNew, costLevelProduct.Item1, importParameters.CopyBuyToSell);
                }

                if (importParameters.AddImportedColors)
                {
                    var colorMove = false;
                    ECProductImportContext.AddColor(costLevelProduct.Item1, oldProd, ec832Product.SenderID.Trim(), colorMove, importParameters.CopyBuyToSell);
                }

                // Recorded once per cost-level product, not once per matched product.
                ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(costLevelProduct.Item1);

                ECProductImportContext.Commit();
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ECProductImportContext.RollBack();
            }
        }

        /// <summary>
        /// For each color of the old product that is tied to the EC product, moves the color to the
        /// new product, logs a cost-change record with the inactive date and marks the old product
        /// inactive. These calls run outside any transaction, and if no colors are found the old
        /// product is left active.
        /// </summary>
        private void MoveMatchedSKUForUniqueIDMismatch(int oldProductSeqNum, int newProductSeqNum, int ecProductSeqNum, Date inactiveDate)
        {
            var colorSeqNums = ECProductImportContext.RetrieveColorSeqNumForProduct(oldProductSeqNum, ecProductSeqNum);
            foreach (var colorSeqNum in colorSeqNums)
            {
                ECProductImportContext.MoveColorsToNewProduct(newProductSeqNum, oldProductSeqNum, colorSeqNum);
                ECProductImportContext.InsertECColorCostChangeRecord(colorSeqNum, oldProductSeqNum, newProductSeqNum, inactiveDate);
                ECProductImportContext.ProductRepo.SetInactive(oldProductSeqNum, inactiveDate);
            }
        }

        /// <summary>
        /// Lookup without the unique ID, used only for the no-match fallback; the store is passed
        /// only on the store-specific path.
        /// </summary>
        private List<int> RetrieveDistinctProductSKUs_Version2(bool isStoreSpecificPricing, int store, int SeqNum, string SenderId, string AccountNumber, string FOB)
        {
            List<int> productSeqNums;
            if (isStoreSpecificPricing)
            {
                productSeqNums = ECProductImportContext.RetrieveDistinctProductSKUsStoreSpecific_Version2(SenderId, AccountNumber, FOB, SeqNum, store);
            }
            else
            {
                productSeqNums = ECProductImportContext.RetrieveDistinctProductSKUs_Version2(SenderId, AccountNumber, FOB, SeqNum);
            }

            return productSeqNums;
        }

        /// <summary>
        /// Same lookup with the unique ID added; its result count decides the branch in
        /// ColorLevelLogic.
        /// </summary>
        private List<int> RetrieveDistinctProductSKUs_Version3(bool isStoreSpecificPricing, int store, int SeqNum, string SenderId, string AccountNumber, string FOB, string UniqueID)
        {
            List<int> productSeqNums;
            if (isStoreSpecificPricing)
            {
                productSeqNums = ECProductImportContext.RetrieveDistinctProductSKUsStoreSpecific_Version3(SenderId, AccountNumber, FOB, UniqueID, SeqNum, store);
            }
            else
            {
                productSeqNums = ECProductImportContext.RetrieveDistinctProductSKUs_Version3(SenderId, AccountNumber, FOB, UniqueID, SeqNum);
            }

            return productSeqNums;
        }
    }
}
