/*
 * Imports e-commerce product records that arrive without color data by updating, merging or
 * deactivating the existing products they match. ImportProductsFromEC runs only when such records
 * exist. It builds a header-only delete list, then calls ProcessNoColorRecords once per
 * store/sender/account tuple under store-specific pricing, or once with store 0 and empty sender
 * and account otherwise. Each pass rebuilds its temp tables, runs the single-match, multi-match
 * and version-32 passes, and then the no-cost pass. Each record handled is added to the delete
 * list, and those header-only records are deleted at the end.
 */
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.BusinessLogic.ECommerce.Importer
{
	public class NoColorImport
	{

		#region Data Members

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Version1Import).FullName);

		#endregion Data Members

		#region Constructor

		public NoColorImport(ECProductImportContext ecProductImportContext)
        {
			ECProductImportContext = ecProductImportContext;
		}

		#endregion Constructor

		#region Properties

		private ECProductImportContext ECProductImportContext { get; set; }

		#endregion Properties

		/// <summary>
		/// Tagged-record imports set inTagOnly so that only tagged records are processed, while
		/// every other import type processes all records. The delete list is created first because
		/// every pass appends handled records to it.
		/// </summary>
		public void ImportProductsFromEC(EcommerceImportParameters importParameters)
		{
			if (ECProductImportContext.GetEC832ProductMissingColorRecordCount() > 0)
			{
				ECProductImportContext.ECTempTableRepo.CreateECHeaderOnlyDeleteList();
				bool inTagOnly, isStoreSpecific;
				if (importParameters.StoreSpecificPricing)
				{
					// Each tuple supplies store, sender and account in that order, matching how
					// they are passed below.
					var senderAccountListForNoColorImport = ECProductImportContext.RetrieveStoreSpecificNoColorTupleList();
					if(importParameters.ImportProcessType == ECImportProcessType.ECDownloadScreenTaggedRecords)
                    {
						inTagOnly = true;
						isStoreSpecific = true;
                    }
                    else
                    {
						inTagOnly = false;
						isStoreSpecific = true;
					}
					foreach (var senderAccountTuple in senderAccountListForNoColorImport)
					{ 
						ProcessNoColorRecords(importParameters, inTagOnly, isStoreSpecific, senderAccountTuple.Item1, senderAccountTuple.Item2, senderAccountTuple.Item3, importParameters.ECMergeHeaderOnly);
					}
				}
				else
				{
					// Non-store-specific runs use store 0 and empty sender and account. The table
					// builders take overloads without these values, but the no-cost query still
					// receives the empty strings.
					int inStore = default;
					string inSender = string.Empty;
					string inAccount = string.Empty;
					if (importParameters.ImportProcessType == ECImportProcessType.ECDownloadScreenTaggedRecords)
					{
						inTagOnly = true;
						isStoreSpecific= false;
					}

					else
					{
						inTagOnly = false;
						isStoreSpecific = false;
					}
					ProcessNoColorRecords(importParameters, inTagOnly, isStoreSpecific, inStore, inSender, inAccount, importParameters.ECMergeHeaderOnly);
				}
				// Runs once, after every pass, to remove the header-only records gathered in the
				// delete list.
				ECProductImportContext.DeleteEC832ProductHeaderOnlyRecords();
			}
		}

		/// <summary>
		/// Records lacking a color or unique ID are deleted first, so they never reach the list
		/// tables built next. The three cost passes run only when the no-color list has rows. The
		/// no-cost pass always runs, because it queries with its own tag, store, sender and account
		/// filters.
		/// </summary>
		public void ProcessNoColorRecords(EcommerceImportParameters importParameters, bool inTagOnly, bool isStoreSpecific, int inStore, string inSender, string inAccount, bool isOKToMerge)
		{
			ECProductImportContext.Delete832ProductWithoutColorOrUniqueID();
			if (isStoreSpecific)
			{
				// Store-specific runs scope the product list to the store and the no-color list to
				// the sender and account.
				ECProductImportContext.ECTempTableRepo.CreateECProductsListTable(inStore);
				ECProductImportContext.ECTempTableRepo.CreateECListNoColorTable(isStoreSpecific, inTagOnly, inSender, inAccount);
			}
			else
			{
				ECProductImportContext.ECTempTableRepo.CreateECProductsListTable();
				ECProductImportContext.ECTempTableRepo.CreateECListNoColorTable(isStoreSpecific, inTagOnly);
			}

			if (DoNoColorRecordsExist())
			{
				ProcessSingleMatchWithCost(importParameters);
				ProcessMultiMatchWithCost(importParameters, isOKToMerge);
				ProcessVersion32Records();
			}
			
			ProcessNoCostRecords(importParameters, inTagOnly, isStoreSpecific, inStore, inSender, inAccount);
		}

		private bool DoNoColorRecordsExist()
        {
			bool result = false;
			if(ECProductImportContext.GetECListNoColorRecordCount() > 0)
            {
				result = true;
			}				
			return result;
		}

		private void ProcessSingleMatchWithCost(EcommerceImportParameters importParameters)
        {
			
			// Each match is updated with action code 1 and added to the delete list inside its own
			// transaction. A failure rolls back only that record, and the loop continues.
			foreach(var tuple in ECProductImportContext.GetECListNoColor_SingleMatchesWithCost())
			{
				try
				{
					ECProductImportContext.BeginTransaction();
					ECProductImportContext.UpdateProduct(tuple.Item1, tuple.Item2, tuple.Item3, 1, importParameters);
					ECProductImportContext.AddECHeaderOnlyDeleteListRecord(tuple.Item1);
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
		/// With merging on, each row is compared only to the row before it. When the trimmed FOBs
		/// match, the row is merged into the previous group's product instead of being updated.
		/// Example: FOBs A, A, B update row 1, merge row 2's Item2 into row 1's Item2, then update
		/// row 3.
		/// </summary>
		private void ProcessMultiMatchWithCost(EcommerceImportParameters importParameters, bool isOKToMerge)
        {
			var multiMatchTupleList = ECProductImportContext.GetECListNoColor_MultipleMatchesWithCost();
			string currentFOB = string.Empty;
			int previousSeqNum = 0;
			
			for (int i = 0; i < multiMatchTupleList.Count; i++)
			{
				if (isOKToMerge)
				{
					if (!string.IsNullOrEmpty(currentFOB))
					{
						if (currentFOB == multiMatchTupleList[i].Item4.Trim())
						{
							try
							{
								ECProductImportContext.BeginTransaction();
								ECProductImportContext.MergeProducts(previousSeqNum, multiMatchTupleList[i].Item2);
								ECProductImportContext.Commit();
							}
							catch (Exception e)
							{
								LOG.Error(e);
								ECProductImportContext.RollBack();
							}
							continue;
						}
						// A different FOB starts a new group, and that row's Item2 becomes the
						// merge target.
						currentFOB = multiMatchTupleList[i].Item4.Trim();
						previousSeqNum = multiMatchTupleList[i].Item2;
					}
					else
					{
						currentFOB = multiMatchTupleList[i].Item4.Trim();
						previousSeqNum = multiMatchTupleList[i].Item2;
					}
				}
				// Reached for the first row of each FOB group, or for every row when merging is
				// off.
				ECProductImportContext.UpdateProduct(multiMatchTupleList[i].Item1, multiMatchTupleList[i].Item2, multiMatchTupleList[i].Item3, 1, importParameters);
				ECProductImportContext.AddECHeaderOnlyDeleteListRecord(multiMatchTupleList[i].Item1);
			}
		}

		private void ProcessNoCostRecords(EcommerceImportParameters importParameters, bool inTagOnly, bool isStoreSpecific, int inStore, string inSender, string inAccount)
		{
			foreach (var noColorWithoutCostTuple in ECProductImportContext.GetECListNoColor_RecordsWithNoCost(isStoreSpecific, inTagOnly, inSender, inAccount))
			{
				try
				{
					ECProductImportContext.BeginTransaction();
					// No-cost records use action code 2 and pass the literal IGNORE where the cost
					// passes pass the tuple's Item3.
					ECProductImportContext.UpdateProduct(noColorWithoutCostTuple.Item1, noColorWithoutCostTuple.Item2, "IGNORE", 2, importParameters);
					ECProductImportContext.AddECHeaderOnlyDeleteListRecord(noColorWithoutCostTuple.Item1);
					ECProductImportContext.Commit();
				}
				catch (Exception e)
				{
					LOG.Error(e);
					ECProductImportContext.RollBack();
				}
			}
		}

		private void ProcessVersion32Records()
		{
			// The timestamp is taken once before the loop, so every product deactivated in this
			// pass gets the same date.
			var date = new Zenlavo.Model.Types.Date(DateTime.Now);
			foreach (var version32Tuple in ECProductImportContext.GetECListNoColor_Version32WithCost())
			{
				try
				{
					ECProductImportContext.BeginTransaction();
					// Version-32 matches are not updated. Their product (Item2) is set inactive,
					// and the source record (Item1) still goes on the delete list.
					ECProductImportContext.ProductRepo.SetInactive(version32Tuple.Item2, date);
					ECProductImportContext.AddECHeaderOnlyDeleteListRecord(version32Tuple.Item1);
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
