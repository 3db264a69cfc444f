/*
 * Runs the version-1 import of e-commerce product records through a chain of temp tables built in
 * order: an insert table, an add-number table, gathered product information and an update table.
 * Tagged-record imports first add new products from the insert table, trying each store code
 * listed for the record. Tagged and after-download imports then update existing products and
 * colors from the update table. Except when only building the pre-import report, the method
 * optionally adds supplemental items, deletes imported records and drops every working temp table.
 * Each product is handled in its own transaction, so a failure is logged and rolled back for that
 * product alone.
 */
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.ECommerce.Importer
{
    public class Version1Import
    {

		#region Data Members

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Version1Import).FullName);

		#endregion Data Members

		#region Constructor

		public Version1Import(ECProductImportContext ecProductImportContext)
        {
			ECProductImportContext = ecProductImportContext;
        }

        #endregion Constructor

        #region Properties

        private ECProductImportContext ECProductImportContext { get; set; }

        #endregion Properties

        public void ImportProductsFromEC(EcommerceImportParameters importParameters)
        {
			// The insert table is filled before ProcessFOBStoreSpecific reads its records.
			ECProductImportContext.ECTempTableRepo.CreateECIMPInsertTable();
			ECProductImportContext.ECTempTableRepo.CreateECIMPInsertTableRecords();

			if(importParameters.ImportProcessType == ECImportProcessType.ECDownloadScreenTaggedRecords)
            {
                ProcessFOBStoreSpecific(importParameters.CopyBuyToSell, importParameters.StoreSpecificPricing, importParameters.CommCostToZero);
			}
			

			ECProductImportContext.ECTempTableRepo.CreateECIMPAddNumTable();
			ECProductImportContext.ECTempTableRepo.CreateECIMPAddNumRecords();

			ECProductImportContext.ECTempTableRepo.GatherProductsInformation();

			ECProductImportContext.ECTempTableRepo.CreateECIMPUpdateTable();
			ECProductImportContext.ECTempTableRepo.CreateECIMPUpdateRecords();

			// Any other import type, including the pre-import report, builds the update table
			// without applying it.
			if (importParameters.ImportProcessType == ECImportProcessType.ECDownloadScreenTaggedRecords || importParameters.ImportProcessType == ECImportProcessType.After832Download)
				ProcessUpdatedRecords(importParameters);

			// The pre-import report run skips this block, leaving the temp tables and source
			// records in place.
			if (importParameters.ImportProcessType != ECImportProcessType.PreImportReportFileCreation)
			{
				if (importParameters.ECAssociatedProduct)
				{
					int costAction = 1;
					int resetEc832Status = 0;
					ECProductImportContext.SupplementalItems(costAction, resetEc832Status);
				}

				ECProductImportContext.DeleteImportedRecords();

				ECProductImportContext.ECTempTableRepo.DropECIMPAddNumTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPColorAddTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPColorDescTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPDistinctFOBTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPDupsTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPECInfoTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPInsertTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPProdInfoTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPSKUTable();
				ECProductImportContext.ECTempTableRepo.DropECIMPUpdateTable();
			}
		}
       
        /// <summary>
        /// The record's ProdSeqNum becomes StoreSpecific's dlSeqNum. A record with no prod-info
        /// sequence number passes 0.
        /// </summary>
        private void ProcessFOBStoreSpecific(bool copyBuyToSell, bool isStoreSpecificPricing, bool CommCostToZero)
        {
			Zenlavo.Model.Composite.EC832Product ec832Product;
			var ecimpInsertTableRecords = ECProductImportContext.GetECIMPInsertTableRecords();
			foreach (EC_IMP_InsertTable record in ecimpInsertTableRecords)
			{
				ec832Product = ECProductImportContext.GetEC832Product(record.ProdSeqNum);
				StoreSpecific(ec832Product, record.FOB, record.ProdSeqNum, record.ECIMPProdInfoSeqNum.HasValue ? record.ECIMPProdInfoSeqNum.Value : 0, copyBuyToSell, isStoreSpecificPricing, CommCostToZero);
			}
		}

		/// <summary>
		/// Tries to add the product once for each store code of the record, each attempt in its own
		/// transaction. If no attempt yields a product with a positive SeqNum, including when the
		/// store list is empty, it tries once more with store 0. Example: stores 3 and 5 both fail,
		/// so a store-0 product is attempted. newProduct is never changed, so every AddColor here
		/// passes false.
		/// </summary>
		private void StoreSpecific(Zenlavo.Model.Composite.EC832Product ec832Product, string fob, int dlSeqNum, int prodSeqNum, bool copyBuyToSell, bool isStoreSpecificPricing, bool CommCostToZero)
		{
			bool newProduct = false;
			bool productInserted = false;
			Zenlavo.Model.Composite.Product product;
			List<Zenlavo.Model.Composite.Color> colorList;

			var storeList = ECProductImportContext.GetECStoreSpecificStoreCodes(dlSeqNum);
			foreach (var store in storeList)
			{
				try
				{
					ECProductImportContext.BeginTransaction();
					product = ECProductImportContext.AddProduct(dlSeqNum, fob, store, copyBuyToSell, isStoreSpecificPricing, CommCostToZero, ec832Product);

					if (product != null && product.SeqNum > 0)
					{
						colorList = ECProductImportContext.AddColor(dlSeqNum, product.SeqNum, product.SenderID, newProduct, copyBuyToSell);
						product.Colors.AddRange(colorList);
						ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(dlSeqNum);
						// Set only on success. When AddProduct returns null, the commit still runs
						// but productInserted stays false, which triggers the store-0 attempt.
						productInserted = true;
					}
					ECProductImportContext.Commit();
				}
				catch (Exception e)
				{
					LOG.Error(e);
					ECProductImportContext.RollBack();
				}

			}

			if (!productInserted)
			{
				int store = 0;
				try
				{
					ECProductImportContext.BeginTransaction();
					product = ECProductImportContext.AddProduct(dlSeqNum, fob, store, copyBuyToSell, isStoreSpecificPricing, CommCostToZero, ec832Product);
					if (product != null && product.SeqNum > 0)
					{
						colorList = ECProductImportContext.AddColor(dlSeqNum, product.SeqNum, product.SenderID, newProduct, copyBuyToSell);
						product.Colors.AddRange(colorList);
						ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(dlSeqNum);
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

		/// <summary>
		/// For each unprocessed update record, the method fetches the source product, updates the
		/// matched product with action code 0, updates its colors and marks the record imported,
		/// all in one transaction. When AddImportedColors is on, the source's colors are also added
		/// to the returned product.
		/// </summary>
		private void ProcessUpdatedRecords(EcommerceImportParameters importParameters)
		{
			Zenlavo.Model.Composite.Product product;
			Zenlavo.Model.Composite.EC832Product ec832Product;

			// Update product records returns back our product so that we might update our colors.
			var ecimpUpdateTableRecords = ECProductImportContext.GetAllUnprocessedUpdateRecords();
			foreach (Model.Common.EC_IMP_UpdateTable record in ecimpUpdateTableRecords)
			{
				try
				{
					ECProductImportContext.BeginTransaction();
					ec832Product = ECProductImportContext.GetEC832Product(record.ProdSeqNum);
					product = ECProductImportContext.UpdateProduct(ec832Product, record.ECIMPProdInfoSeqNum, record.FOB, 0, importParameters);
					ECProductImportContext.UpdateColor(product, record.ProdSeqNum, importParameters.CopyBuyToSell);
					ECProductImportContext.ECTempTableRepo.AddECIMPECImportedRecord(record.ProdSeqNum);

					if (importParameters.AddImportedColors)
					{
						bool newProductColor = false;
						ECProductImportContext.AddColor(record.ProdSeqNum, product.SeqNum, ec832Product.SenderID, newProductColor, importParameters.CopyBuyToSell);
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
}
