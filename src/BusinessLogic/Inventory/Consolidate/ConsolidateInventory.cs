using NLog;
using Zenlavo.BusinessLogic.Inventory.Consolidate;
using static Zenlavo.Database.DbLogon;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.BusinessLogic.Inventory.Consolidate
{
	using Inventory = Zenlavo.Model.Composite.Inventory;

	/// <summary>
	/// Merges the remaining stock of one item record into a target record of the same roll item
	/// number, and can then move the combined quantity onto a new record at averaged cost. Each
	/// step writes item history, an inventory adjustment and a pair of journal entries.
	/// </summary>
	public class ConsolidateInventory
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ConsolidateInventory).FullName);

		/// <summary>
		/// Expected as "store|itemSeqNum"; GetInventory splits on '|' and reads index 0 as the
		/// store and index 1 as the sequence number.
		/// </summary>
		private string _targetFindSysRefNum;
		private InventoryDataRow _consolidateFrom;
		private bool _averageCost;

		/// <summary>
		/// Defaults leave an empty target reference, which GetInventory cannot split into two
		/// parts, so only the three-argument constructor gives a usable instance.
		/// </summary>
		public ConsolidateInventory()
		{
			_targetFindSysRefNum = "";
			_consolidateFrom = new InventoryDataRow();
			_averageCost = false;
		}

		public ConsolidateInventory(string inTargetFSRN, InventoryDataRow inConFrom, bool inAvgCost) : this()
		{
			_targetFindSysRefNum = inTargetFSRN;
			_consolidateFrom = inConFrom;
			_averageCost = inAvgCost;
		}

		public string TargetFindSystemReferenceNumber { get { return _targetFindSysRefNum; } }
		public InventoryDataRow ConsolidateFrom { get { return _consolidateFrom; } }
		public bool AverageCost { get { return _averageCost; } }

		/// <summary>
		/// Set the bool "CanConsolidate" for <see cref="InventoryDataRow"/> if item can be target for consolidation process.
		/// </summary>
		/// <param name="inventoryDatas">A list to item(s) to be assessed that be used for consolidation.</param>
		/// <returns>List of item(s) with set <see cref="InventoryDataRow.CanConsolidate"/> field.</returns>
		public static List<InventoryDataRow> SetCanConsolidateField(List<InventoryDataRow> inventoryDatas)
		{
			//Exit early if can't AverageCost on consolidation
			if(!SystemConfiguration.InventorySettings.AllowItemConsolidationReceiveCost)
			{
				// When the setting is off, the list comes back unchanged and no row is flagged, so
				// every CanConsolidate keeps whatever value it already had.
				return inventoryDatas;
			}
			// Only rows of InventoryType.Item become keys, so other row types are never flagged
			// even if they share a roll item number.
			Dictionary<string, List<InventoryDataRow>> consolidationDetails = ConvertListToDictionary(inventoryDatas);
			// The query is run once with every key, not once per key; rows from the database are
			// grouped by roll item number the same way as the input.
			Dictionary<string, List<InventoryDataRow>> relevantItems = ConvertListToDictionary(InventoryDataRow.Query(
				new InventoryFind
				{
					InventoryFindType = InventoryFindType.Consolidate,
					ConsolidateList = consolidationDetails.Keys.ToList()
				}
			));

			foreach (string foundKey in consolidationDetails.Keys)
			{
				// Skip items that aren't eligible for consolidation
				if (!relevantItems.ContainsKey(foundKey))
				{
					// A key with no matching database rows leaves all of its input rows unflagged.
					continue;
				}

				// Rows are flagged in place, so the returned list is the same instance that was
				// passed in, with some flags set.
				foreach (InventoryDataRow targetInv in consolidationDetails[foundKey])
				{
					// This is an artifact of data being organized in a dictionary. There legacy of having the same "key", roll-item-number, is what is used to find "entities". The key is the roll item number. Once we find "entities" associated with the key, we take the first entry, check to see if these two rows have the same product code, style item, color description, and store. If so we give back a true;
					if(relevantItems.TryGetValue(targetInv.RollItemNumber, out List<InventoryDataRow> matchingItems) && matchingItems.Any(like => targetInv.ProductCode == like.ProductCode && targetInv.StyleItem == like.StyleItem && targetInv.ColorDescription == like.ColorDescription && targetInv.Store == like.Store) )
					{
						// The flag is only ever set to true here; a row flagged earlier is never
						// cleared by a later call.
						targetInv.CanConsolidate = true;
					}
				}
			}
			return inventoryDatas;
		}

		/// <summary>
		/// Organize all kvp of <see cref="Zenlavo.Model.GridDataSources.InventoryDataRow"/> in a <see cref="Dictionary&lt;string, List&lt;InventoryDataRow&gt;"/>.
		/// </summary>
		/// <param name="rows">A list of InventoryDataRows to be transformed.</param>
		/// <returns>A Dictionary of <see cref="InventoryDataRow"/></returns>
		private static Dictionary<string, List<InventoryDataRow>> ConvertListToDictionary(List<InventoryDataRow> rows)
		{
			// A roll item number seen more than once adds to the same list, so duplicates are kept
			// in input order rather than overwritten.
			Dictionary<string, List<InventoryDataRow>> consolidationDetails = new Dictionary<string, List<InventoryDataRow>>();
			foreach (InventoryDataRow searchKvp in rows)
			{
				if (searchKvp.InventoryType == Model.Flags.InventoryType.Item)
				{
					if (!consolidationDetails.ContainsKey(searchKvp.RollItemNumber))
					{
						consolidationDetails[searchKvp.RollItemNumber] = new List<InventoryDataRow>();
					}
					consolidationDetails[searchKvp.RollItemNumber].Add(searchKvp);
				}
			}

			return consolidationDetails;
		}

		/// <summary>
		/// Execute multiple item consolidation on provided <see cref="ConsolidateInventory"/>.
		/// </summary>
		/// <param name="consolidates">List of <see cref="ConsolidateInventory"/> to be processed.</param>
		/// <returns>All process responses in one list. Including Journal Responces.</returns>
		public static OperationResponseList PreformConsolidation(List<ConsolidateInventory> consolidates)
		{
			// All consolidations share one response list. Once any item records an error, IsError
			// stays set, and every later item in the list skips its work.
			OperationResponseList processResponse = new OperationResponseList(ModelOperation.Save, false, "PreformConsolidation");
			foreach (ConsolidateInventory subItemReceiving in consolidates)
			{
				Tuple<OperationResponseList, Inventory> targetInventory = null;
				Tuple<OperationResponseList, Inventory> reduceInventory = null;
				Model.Composite.Inventory avergeNewInventory = null;
				ConsolidateDataStoreAverage averageCost = null;

				// The target is loaded by its "store|seq" reference, and the source by roll item
				// number and sequence, so the two may be located in different ways.
				targetInventory = GetInventory(subItemReceiving.TargetFindSystemReferenceNumber);
				processResponse.AddResults(targetInventory.Item1);

				if (!processResponse.IsError)
				{
					// Load reduce data source
					reduceInventory = GetInventory(subItemReceiving.ConsolidateFrom.RollItemNumber, subItemReceiving.ConsolidateFrom.ItemSequenceNumber);
					processResponse.AddResults(reduceInventory.Item1);
				}

				// Load Average Cost Datastore
				if (subItemReceiving.AverageCost && !processResponse.IsError)
				{
					// The averaged costs are taken from both records before either one is changed
					// below, so they reflect the quantities held before the move.
					averageCost = new ConsolidateDataStoreAverage(reduceInventory.Item2, targetInventory.Item2);
					
				}

				if (!processResponse.IsError)
				{
					// set a tempDataStore var to represented the Reduce.Quantity, Increase.Quantity, and Average.QuantityTransferIn/getQuantityTransferredOut, Data Stores.
					ConsolidateDataStore tempDataStore = new ConsolidateDataStore(reduceInventory.Item2, targetInventory.Item2);
					Tuple<Journal, Journal> tempJournalEntry = null;
					// The first pass always writes the plain "consolidate to" remark; only the
					// averaging pass sets this to true.
					bool tempAverageCost = false;
					JournalBatchPostings parentJournalPostings = new JournalBatchPostings();
					
					// Reduce the item record and gather journal entry source and destination
					processResponse.AddResults(ReduceItemRecord(reduceInventory.Item2, tempDataStore, tempAverageCost));
					if (processResponse.IsError)
					{
						continue;
					}
					// Journal pairs are collected as each step runs, but nothing is posted until
					// the end, so all postings for one consolidation go out as one batch.
					if (tempDataStore.IsErrm)
					{
						// The source side credits inventory and debits cost; the destination side
						// does the reverse. That keeps each pair balanced with the same amount on
						// both sides.
						tempJournalEntry = ConsolidateJournalEntrySource(reduceInventory.Item2, tempDataStore.TransactionAmountReduce);
						parentJournalPostings.Add(tempJournalEntry.Item1);
						parentJournalPostings.Add(tempJournalEntry.Item2);
					}
					
					// Increase the item record and gather journal entry source and destination
					processResponse.AddResults(IncreaseItemRecord(targetInventory.Item2, tempDataStore, tempAverageCost));
					if (tempDataStore.IsErrm)
					{
						tempJournalEntry = ConsolidateJournalEntryDestination(targetInventory.Item2, tempDataStore.TransactionAmountIncrease);
						parentJournalPostings.Add(tempJournalEntry.Item1);
						parentJournalPostings.Add(tempJournalEntry.Item2);
					}

					if (subItemReceiving.AverageCost)
					{
						// Create data source for average cost 
						avergeNewInventory = CreateNewInventory(targetInventory.Item2, averageCost);

						// reset a tempDataStore var to represented the Reduce.Quantity, Increase.Quantity, and Average.QuantityTransferIn/getQuantityTransferredOut, Data Stores.
						tempDataStore = new ConsolidateDataStore(targetInventory.Item2, avergeNewInventory);
						tempAverageCost = true;

						// Reduce the Average item record and gather journal entry source and destination
						processResponse.AddResults(ReduceItemRecord(targetInventory.Item2, tempDataStore, tempAverageCost));
						if (tempDataStore.IsErrm)
						{
							tempJournalEntry = ConsolidateJournalEntrySource(targetInventory.Item2, tempDataStore.TransactionAmountReduce);
							parentJournalPostings.Add(tempJournalEntry.Item1);
							parentJournalPostings.Add(tempJournalEntry.Item2);
						}

						// Increase the Average item record and gather journal entry source and destination
						// 'item adjustment' not 'item adjustment received'
						processResponse.AddResults(CreateAverageInventory(avergeNewInventory, tempDataStore, tempAverageCost));
						if (tempDataStore.IsErrm)
						{
							tempJournalEntry = ConsolidateJournalEntryDestination(avergeNewInventory, tempDataStore.TransactionAmountIncrease);
							parentJournalPostings.Add(tempJournalEntry.Item1);
							parentJournalPostings.Add(tempJournalEntry.Item2);
						}
					}

					// Save journal entries
					if (tempDataStore.IsErrm)
					{
						// The check reads whichever data store is current, which is the second one
						// when averaging ran.
						processResponse.AddResults(parentJournalPostings.Post());
					}
				}
			}
			return processResponse;
		}

		/// <summary>
		/// Gets a zenlavo inventory from the inventory.tableName using the find system reference number.
		/// </summary>
		/// <param name="findSystemRefNumber">Find System Reference Number.</param>
		/// <returns></returns>
		private static Tuple<OperationResponseList, Inventory> GetInventory(string findSystemRefNumber)
		{
			var response = new OperationResponseList(ModelOperation.Get, false, "GetInventory");
			Inventory targetInventory = null;
			// A reference without a '|' has no element at index 1, and the lookup fails with an
			// index error instead of adding a response message.
			string[] splitfsr = findSystemRefNumber.Split('|');
			int itemSeqNumber = Utilities.ConvertType<int>(splitfsr[1]);
			int storeNumber = Utilities.ConvertType<int>(splitfsr[0]);
			ItemInventory itemInventory = ItemInventory.Get(itemSeqNumber, storeNumber);

			if (itemInventory != null)
			{ 
				targetInventory = new Model.Composite.Inventory(itemInventory);
			}
			else
			{
				// A missing record is reported as a result message rather than thrown; the caller
				// detects it through IsError before using Item2.
				response.AddResult("Consolidate.GetInventory", "Target Item Inventory returned null");
			}
			return new Tuple<OperationResponseList, Inventory>(response, targetInventory);
		}

		/// <summary>
		/// Gets a zenlavo inventory using the roll item number and the item sequence number.
		/// </summary>
		/// <param name="rollItemNumber"></param>
		/// <param name="itemSeqNum"></param>
		/// <returns></returns>
		private static Tuple<OperationResponseList, Inventory> GetInventory(string rollItemNumber, int itemSeqNum)
		{
			var response = new OperationResponseList(ModelOperation.Get, false, "GetInventory");
			Inventory sourceInventory = null;
			ItemInventory itemInventory = ItemInventory.Get(rollItemNumber, itemSeqNum);
			if (itemInventory != null)
			{
				sourceInventory = new Model.Composite.Inventory(itemInventory);
			}
			else
			{
				response.AddResult("Consolidate.GetInventory", "Consolidate From Item Inventory returned null");
			}
			return new Tuple<OperationResponseList, Inventory>(response, sourceInventory);
		}

		/// <summary>
		/// Create a new inventory record with averaged data values.
		/// </summary>
		/// <param name="source">The source inventory <see cref="Inventory"/></param>
		/// <param name="dsAverage">Consolidation data needed to fill item data values.</param>
		/// <returns>A new inventory with averaged data values.</returns>
		private static Inventory CreateNewInventory(Inventory source, ConsolidateDataStoreAverage dsAverage)
		{
			// The next free sequence number for the roll item is assigned here, so two records of
			// the same roll item never share a sequence number, as far as that lookup holds.
			Inventory result = Inventory.Copy(source);

			// Update Fields
			result.ItemSeqNum = ItemInventory.GetNextItemSeqNumber(result.Roll_Item_Number);
			result.GrossCost = dsAverage.AverageGrossCost;
			result.NetCost = dsAverage.AverageNetCost;
			result.Freight = dsAverage.AverageFreight;
			result.Load = dsAverage.AverageLoad;
			// All quantities and the initial value start at zero so that only the consolidation
			// adjustment gives this record any stock.
			result.QuantityLengthReceived = 0;
			result.QuantityLengthUsed = 0;
			result.QuantityLengthReserved = 0;
			result.QuantityLengthAvailable = 0;
			result.InitialValue = 0;

			return result;
		}

		/// <summary>
		/// Reduces the item from a zenlavo inventory with correct data and journal adjustments.
		/// </summary>
		/// <param name="reduce">Inventory item to be consolidated from</param>
		/// <param name="dataStore">Data store for calculation values.</param>
		/// <param name="averageCostNote">The note when adjusting the history inventory item.</param>
		private static OperationResponseList ReduceItemRecord(Inventory reduce, ConsolidateDataStore dataStore, bool averageCostNote)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "ReduceItemRecord");

			// Update History
			var tempHistoryAdjust = AddConsolidateFromItemHistory(reduce, dataStore);
			if (averageCostNote) 
			{
				// Remarks name the sequence number of the other record involved, so each side of a
				// move points to its counterpart.
				tempHistoryAdjust.Remarks = SetHistoryRemarks(HistoryRemarksConsolidate.ConsolidateToAverage, dataStore.TargetSeqNum);
			}
			else
			{
				tempHistoryAdjust.Remarks = SetHistoryRemarks(HistoryRemarksConsolidate.ConsolidateTo, dataStore.TargetSeqNum);
			}
			response.AddResults(tempHistoryAdjust.Save(false));

			// Inventory Adjustment
			response.AddResults(ReduceInventoryAdjustment(reduce, dataStore));

			// Update Inventory
			reduce.QuantityLengthUsed = dataStore.ReduceQuantityUsed;
			reduce.QuantityLengthAvailable = dataStore.ReduceQuantityAvailable;
			response.AddResults(reduce.Save(false));

			return response;
		}

		/// <summary>
		/// Increase the item from a zenlavo inventory with correct data and journal adjustments.
		/// </summary>
		/// <param name="targetIncrease">Inventory item to be increased.</param>
		/// <param name="dataStore">Data store for calculation values.</param>
		/// <param name="averageCostNote">The note when adjusting the history inventory item.</param>
		private static OperationResponseList IncreaseItemRecord(Inventory targetIncrease, ConsolidateDataStore dataStore, bool averageCostNote)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "IncreaseItemRecord");

			// Update History
			var tempHistoryAdjust = AddConsolidateToItemHistory(targetIncrease, dataStore);
			tempHistoryAdjust.Remarks = SetHistoryRemarks(HistoryRemarksConsolidate.ConsolidateFrom, dataStore.SourceSeqNum);
			response.AddResults(tempHistoryAdjust.Save(false));

			// Inventory Adjustment
			response.AddResults(IncreaseInventoryAdjustment(targetIncrease, dataStore));

			// Update Inventory
			targetIncrease.QuantityLengthUsed = dataStore.IncreaseQuantityUsed;
			targetIncrease.QuantityLengthAvailable = dataStore.IncreaseQuantityAvailable;
			response.AddResults(targetIncrease.Save(false));

			return response;
		}

		/// <summary>
		/// Increase the Average inventory item in the zenlavo inventory table, with correct data and journal adjustments.
		/// </summary>
		/// <param name="targetAverage">The target average inventory item.</param>
		/// <param name="dataStore">Data store for calculation values.</param>
		/// <param name="averageCostNote">The note when adjusting the history inventory item.</param>
		private static OperationResponseList CreateAverageInventory(Inventory targetAverage, ConsolidateDataStore dataStore, bool averageCostNote)
		{
			// The response label reads "ReduceItemRecord" even though this method creates the
			// averaged record, so log text from it can be mistaken for the reduce step.
			OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "ReduceItemRecord");
			// Update Average Item History Adjustment 
			var tempHistoryAdjust = AddAdjustmentItemHistory(targetAverage, dataStore);
			response.AddResults(tempHistoryAdjust.Save(false));

			// Update Average Item History Remarks
			var tempAverageHistory = AddConsolidateToItemHistory(targetAverage, dataStore);
			tempAverageHistory.Remarks = SetHistoryRemarks(HistoryRemarksConsolidate.NewAverage, dataStore.TargetSeqNum);
			response.AddResults(tempAverageHistory.Save(false));

			// Inventory Adjustment
			response.AddResults(IncreaseInventoryAdjustment(targetAverage, dataStore));

			// Update Inventory
			targetAverage.QuantityLengthUsed = dataStore.IncreaseQuantityUsed;
			targetAverage.QuantityLengthAvailable = dataStore.IncreaseQuantityAvailable;
			response.AddResults(targetAverage.Save(false));
			return response;
		}

		/// <summary>
		/// Add Consolidate To history.
		/// </summary>
		/// <param name="inventory">The target to consolidate inventory.</param>
		/// <param name="datastore">Consolidation Data Store.</param>
		/// <returns>Updated inventory item history with new "consolidated to" transaction and value.</returns>
		private static Model.Composite.InventoryHistory AddConsolidateToItemHistory(Inventory inventory, ConsolidateDataStore datastore)
		{
			Model.Composite.InventoryHistory invHistA = PreLoadItemHistory(inventory, datastore);
			invHistA.TransactionType = Model.Flags.ItemHistoryStatusHelper.GetItemHistoryStatus(Model.Flags.ItemHistoryStatusFlag.Consolidated);
			invHistA.Supplier = "*CONSOLIDATION TO";
			// The amount moved is recorded along with the available quantity after the move. The
			// current value is the available quantity times the gross cost, rounded to 2 places;
			// for example, 12.5 × 3.10 = 38.75.
			invHistA.AmountLength = datastore.QuantityReduced;
			invHistA.AmountLengthAvailable = datastore.IncreaseQuantityAvailable;
			invHistA.CurrentValue = MathHelper.Round((invHistA.AmountLengthAvailable * invHistA.GrossCost), 2);
			return invHistA;
		}

		/// <summary>
		/// Add Consolidate From history.
		/// </summary>
		/// <param name="inventory">The target to consolidate inventory.</param>
		/// <param name="datastore">Consolidation Data Store.</param>
		/// <returns>Updated inventory item history with new "consolidated from" transaction and value.</returns>
		private static Model.Composite.InventoryHistory AddConsolidateFromItemHistory(Inventory inventory, ConsolidateDataStore datastore)
		{
			Model.Composite.InventoryHistory invHistA = PreLoadItemHistory(inventory, datastore);
			invHistA.TransactionType = Model.Flags.ItemHistoryStatusHelper.GetItemHistoryStatus(Model.Flags.ItemHistoryStatusFlag.Consolidated);
			invHistA.Supplier = "*CONSOLIDATION From";
			// The whole available quantity is recorded as moved, and the available amount drops to
			// 0, which makes the current value 0.
			invHistA.AmountLength = inventory.QuantityLengthAvailable;
			invHistA.AmountLengthAvailable = 0;
			invHistA.CurrentValue = MathHelper.Round((invHistA.AmountLengthAvailable * invHistA.GrossCost), 2);
			return invHistA;
		}

		/// <summary>
		/// Add Adjustment item history. Used when processing average adjustment at destination.
		/// </summary>
		/// <param name="inventory">The target to consolidate inventory.</param>
		/// <param name="datastore">Consolidation Data Store.</param>
		/// <returns>Updated inventory item history with new "AVERAGE COST" transaction and value.</returns>
		private static Model.Composite.InventoryHistory AddAdjustmentItemHistory(Inventory inventory, ConsolidateDataStore datastore)
		{
			Model.Composite.InventoryHistory invHistA = PreLoadItemHistory(inventory, datastore);
			invHistA.InvoiceNumber = inventory.InvoiceNumber;
			invHistA.AdjustmentId = datastore.AdjustmentID;
			invHistA.TransactionType = Model.Flags.ItemHistoryStatusHelper.GetItemHistoryStatus(Model.Flags.ItemHistoryStatusFlag.Adjustment);
			invHistA.Supplier = "*TRANSFER";
			invHistA.AmountLength = datastore.QuantityReduced;
			invHistA.AmountLengthAvailable = datastore.IncreaseQuantityAvailable;
			// Unlike the consolidation entries, the value here is based on the amount moved rather
			// than on the quantity available.
			invHistA.CurrentValue = MathHelper.Round((invHistA.AmountLength * invHistA.GrossCost), 2);
			invHistA.Remarks = $"ADJUSTMENT RECEIVING CONSOLIDATE ON {new Date(DateTime.Now).ToMMDDYY()} AVERAGE COST CONSOLIDATE";
			return invHistA;
		}

		/// <summary>
		/// Pre-Load item history with preliminary data for when saving the consolidate process. This includes data count, item, and purchase order information. 
		/// </summary>
		/// <param name="inventory">The target to consolidate inventory.</param>
		/// <param name="datastore">Consolidation Data Store.</param>
		/// <returns>Partially loaded inventory item history.</returns>
		private static Model.Composite.InventoryHistory PreLoadItemHistory(Inventory inventory, ConsolidateDataStore datastore)
		{
			// The gross cost is taken from the inventory as it stands when this runs, so callers
			// must build the history before changing any costs on the record.
			Model.Composite.InventoryHistory invHistA = new Model.Composite.InventoryHistory(new ItemHst
			{
				Item_Num = inventory.Roll_Item_Number,
				SeqNum = inventory.ItemSeqNum,
				Trans_Date = new Date(DateTime.Now),
				Grs_Cost = inventory.GrossCost,
				PoNumber = inventory.FullPurchaseOrderNumber,
				BatchNum = datastore.HistoryBatchNumber
			});
			invHistA.AdjustmentId = datastore.AdjustmentID;
			return invHistA;
		}

		/// <summary>
		/// Helper function to set a history remarks using a HistoryRemarksConsolidate Enum Type.
		/// </summary>
		/// <param name="val">Type of history remarks expected.</param>
		/// <param name="itemSeqnum">The target item inventory sequence number.</param>
		/// <returns></returns>
		private static string SetHistoryRemarks(HistoryRemarksConsolidate val, int itemSeqnum)
		{
			string result = "";
			string averageCost = "AVERAGE COST";
			switch (val)
			{
				case HistoryRemarksConsolidate.ConsolidateTo:
					// The ConsolidateTo text ends with a trailing space, which the other cases do
					// not have.
					result = $"CONSOLIDATE TO {itemSeqnum} ON {DateTime.Now.ToString("yyyyMMdd")} ";
					break;

				case HistoryRemarksConsolidate.ConsolidateToAverage:
					result = $"CONSOLIDATE TO {itemSeqnum} ON {DateTime.Now.ToString("yyyyMMdd")} {averageCost}";
					break;

				case HistoryRemarksConsolidate.ConsolidateFrom:
					result = $"CONSOLIDATE FROM {itemSeqnum} ON {DateTime.Now.ToString("yyyyMMdd")}";
					break;
				case HistoryRemarksConsolidate.ConsolidateFromAverage:
					result = $"CONSOLIDATE FROM {itemSeqnum} ON {DateTime.Now.ToString("yyyyMMdd")} {averageCost}";
					break;

				case HistoryRemarksConsolidate.Adjustment:
					result = $"ADJUSTMENT RECEIVING CONSOLIDATE ON {DateTime.Now.ToString("yyyyMMdd")} {averageCost}";
					break;
				case HistoryRemarksConsolidate.NewAverage:
					result = $"CONSOLIDATE ON {DateTime.Now.ToString("yyyyMMdd")}";
					break;
			}
			// Any enum value without a matching case returns an empty string.
			return result;

		}

		/// <summary>
		/// Consolidate the journal entries at the consolidate-from inventory item's source. A copy is returned. Journal credits the inventory journal, then debits the cost account.
		/// </summary>
		/// <param name="inventory">The consolidate-from inventory item.</param>
		/// <param name="transactionAmount">The total use value available.</param>
		/// <returns>Copy of the current journal with consolidate adjustments. Fist entry is inventory credit, Second entry is cost debit.</returns>
		private static Tuple<Journal, Journal> ConsolidateJournalEntrySource(Inventory inventory, double transactionAmount)
		{
			return ConsolidateJournalEntry(inventory, transactionAmount, InventoryRecordType.Source);
		}

		/// <summary>
		/// Consolidate the journal entries at the consolidate-to inventory item's destination. A copy is returned. Journal debits the inventory journal, then credits the cost account.
		/// </summary>
		/// <param name="inventory">The consolidate-to inventory item.</param>
		/// <param name="transactionAmount">The total value adjustment value.</param>
		/// <returns>Copy of the current journal with consolidate adjustments. Fist entry is inventory debit, Second entry is cost credit.</returns>
		private static Tuple<Journal, Journal> ConsolidateJournalEntryDestination(Inventory inventory, double transactionAmount)
		{
			return ConsolidateJournalEntry(inventory, transactionAmount, InventoryRecordType.Destination);
		}

		/// <summary>
		/// Consolidate the journal entries at the inventory item destination, or source. Creates a copy's of the provided journal entry. Entries are based on debits and credits. 
		/// </summary>
		/// <param name="inventory">The inventory item currently being processed.</param>
		/// <param name="transactionAmount">The total value for all inventory item adjustments.</param>
		/// <param name="consolidateType">The transaction type to use when processing journals. <see cref="InventoryRecordType"/>.</param>
		/// <returns>Pair of copied journal entries. Entry 1: Inventory adjustment: debit or credit (based on  <see cref="InventoryRecordType"/>), Entry 2: Cost account adjustment: credit or debit( based on <see cref="InventoryRecordType"/>). </returns>
		private static Tuple<Journal, Journal> ConsolidateJournalEntry(Inventory inventory, double transactionAmount, InventoryRecordType consolidateType)
		{
			Journal journaltemp1 = new Journal();
			journaltemp1.Trans_Amt = transactionAmount;
			journaltemp1.Store_Loc = inventory.Store;
			// Int16.Parse throws if the product code is not numeric or falls outside the Int16
			// range, and the exception escapes the whole batch.
			journaltemp1.Sub_Act = Int16.Parse(inventory.ProductCode);
			journaltemp1.Description = "INVENTORY CONSOLIDATION";
			journaltemp1.RollItem_Num = inventory.Roll_Item_Number;
			journaltemp1.ItemSeqNum = inventory.ItemSeqNum;
			journaltemp1.Trans_Date = new Date(DateTime.Now);
			journaltemp1.PONumber = inventory.FullPurchaseOrderNumber;
			journaltemp1.BOL = inventory.RollLadingNumber;
			journaltemp1.Supplier = inventory.Supplier;
			journaltemp1.Comment = "CONSOLIDATE INV";

			// Case Source Debit COM and Credit INV, Case Destination  Debit INV and  Credit COM
			if (consolidateType == InventoryRecordType.Source) { journaltemp1.Trans_TypeFlag = Model.Flags.JournalTranactionType.Credit; } else { journaltemp1.Trans_TypeFlag = Model.Flags.JournalTranactionType.Debit; }

			// Enter Actcode
			journaltemp1.Act_Code = AccountCode.GetStandardAccountCode("INV").ActCode;

			// Clone and debit cost
			Journal journaltemp2 = new Journal(journaltemp1, true);
			if (consolidateType == InventoryRecordType.Source) { journaltemp2.Trans_TypeFlag = Model.Flags.JournalTranactionType.Debit; } else { journaltemp2.Trans_TypeFlag = Model.Flags.JournalTranactionType.Credit; }

			// Enter Actcode
			journaltemp2.Act_Code = AccountCode.GetStandardAccountCode("COM").ActCode;
			return new Tuple<Journal, Journal>(journaltemp1, journaltemp2);
		}

		/// <summary>
		/// Loads basic inventory adjustment data from data store.
		/// </summary>
		/// <param name="inventory">The inventory item that is currently being processed.</param>
		/// <param name="dataStore">Data store for calculation values.</param>
		/// <returns>Partially loaded inventory adjustment entity.</returns>
		private static InvAdj LoadInventoryAdjustment(Inventory inventory, ConsolidateDataStore dataStore)
		{
			return new InvAdj
			{
				Pr_Code = inventory.ProductCode,
				Invent_Num = inventory.Roll_Item_Number,
				ItemSeqNum = inventory.ItemSeqNum,
				Supplier = inventory.Supplier,
				StyleItem = inventory.Style,
				ColorDesc = inventory.PrivateColor,
				AP_Invoice_Num = inventory.InvoiceNumber,
				Invent_Rcvd_Date = inventory.DateReceived,
				Adj_Date = new Date(Date.Now),
				Unit_Cost = inventory.GrossCost,
				OldUnitCost = inventory.GrossCost,
				Store_Loc = inventory.Store,
				PostatJournalClose = (!dataStore.IsErrm),
				LogicalDelete = false,
				BatchNum = dataStore.HistoryBatchNumber,
				AdjustmentID = dataStore.AdjustmentID,
			};
		}

		/// <summary>
		/// Create a booking of a particular inventory adjustment with the 'consolidation from' booking. 
		/// </summary>
		/// <param name="inventory">The reducing inventory item.</param>
		/// <param name="dataStore">Consolidation data store.</param>
		/// <returns>Processed inventory adjustment response..</returns>
		private static OperationResponseList ReduceInventoryAdjustment(Inventory inventory, ConsolidateDataStore dataStore)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "ReduceInventoryAdjustment");
			InvAdj tempInvAdjTo = LoadInventoryAdjustment(inventory, dataStore);
			tempInvAdjTo.Adj_Desc = "CONSOLIDATION FROM";
			tempInvAdjTo.Adj_Amt = dataStore.ReduceInventoryAdjustmentAmount;
			tempInvAdjTo.GrossMat = dataStore.ReduceInventoryAdjustmentGrossMaterial;
			// The response created above is replaced by the result of the save, so its
			// "ReduceInventoryAdjustment" label is never returned.
			response = tempInvAdjTo.Save();
			return response;
		}

		/// <summary>
		/// Create a booking of a particular inventory adjustment with the 'consolidation to' booking. 
		/// </summary>
		/// <param name="inventory">The increasing inventory item.</param>
		/// <param name="dataStore">Consolidation data store.</param>
		/// <returns>Processed inventory adjustment response.</returns>
		private static OperationResponseList IncreaseInventoryAdjustment(Inventory inventory, ConsolidateDataStore dataStore)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "IncreaseInventoryAdjustment");
			InvAdj tempInvAdjTo = LoadInventoryAdjustment(inventory, dataStore);
			tempInvAdjTo.Adj_Desc = "CONSOLIDATION TO";
			tempInvAdjTo.Adj_Amt = dataStore.IncreaseInventoryAdjustmentAmount;
			tempInvAdjTo.GrossMat = dataStore.IncreaseInventoryAdjustmentGrossMaterial;
			response = tempInvAdjTo.Save();
			return response;
		}
	}
}
