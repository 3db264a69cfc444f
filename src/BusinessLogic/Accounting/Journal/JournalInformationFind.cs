/*
 * Builds journal report rows that pair journal activity with general-ledger beginning and ending
 * balances, matched by store-and-account keys from PreliminaryJournal.GetStoreActCodeKey.
 * GeneratePreliminaryCloseReport reads a loaded JournalClose and filters rows through RecordOk,
 * while GetJournalInformation queries journal rows and balances for a date range without that
 * filter. Both build every requested store-and-account pair, strike each pair that has a journal
 * row, and turn the rest into balance-only rows. When stores are combined, rows are rekeyed after
 * CombineStore before the balance lookup. The filter dictionaries are shared instance state, so
 * LoadFilterDictionaries must run before RecordOk.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
	public class JournalInformationFind
	{
		/// <summary>
		/// Store filter, used only as a set since keys equal values; an empty dictionary lets every
		/// store through.
		/// </summary>
		private Dictionary<int, int> _storeDct;
		/// <summary>
		/// Account code filter, with the same rule that an empty dictionary admits every code.
		/// </summary>
		private Dictionary<string, string> _actcodeDct;
		/// <summary>
		/// Row types allowed by the requested report flags; RecordOk consults it only for rows
		/// whose type is not Unknown.
		/// </summary>
		private Dictionary<JournalInformationRowType, JournalInformationRowType> _journalTypesDct;

		public JournalInformationFind()
		{
			_storeDct = new Dictionary<int, int>();
			_actcodeDct = new Dictionary<string, string>();
			_journalTypesDct = new Dictionary<JournalInformationRowType, JournalInformationRowType>();
		}

		/// <summary>
		/// Clears all three filters first, so nothing from a previous report carries into the next
		/// one.
		/// </summary>
		private void LoadFilterDictionaries(List<int> inStores, List<string> inAccountCodes, JournalPreliminaryCloseReportType inJournalType)
		{
			_storeDct.Clear();
			_actcodeDct.Clear();
			_journalTypesDct.Clear();
			// A null store list leaves the store filter empty, which RecordOk treats as no
			// restriction; a store repeated in the list is added once.
			if (inStores != null)
			{
				foreach (int store in inStores)
				{
					if (!_storeDct.ContainsKey(store))
					{
						_storeDct.Add(store, store);
					}
				}
				// Whenever a store list is given, store -1 is admitted too, so a list of [3] lets
				// stores 3 and -1 through.
				if (!_storeDct.ContainsKey(-1))
				{
					_storeDct.Add(-1, -1);
				}
			}
			if (inAccountCodes != null)
			{
				foreach (string actcode in inAccountCodes)
				{
					if (!_actcodeDct.ContainsKey(actcode))
					{
						_actcodeDct.Add(actcode, actcode);
					}
				}
			}
			// Each enum value whose flag is set in inJournalType contributes its mapped row type;
			// two set flags must not map to the same row type, since Add throws on a repeated key.
			foreach (JournalPreliminaryCloseReportType values in Enum.GetValues(typeof(JournalPreliminaryCloseReportType)))
			{
				if (inJournalType.HasFlag(values))
				{
					JournalInformationRowType rowType = JournalPreliminaryCloseReportTypeHelper.GetRowType(values);
					_journalTypesDct.Add(rowType, rowType);
				}
			}
		}
		/// <summary>
		/// Returns true only when the store, account and type checks all pass. Example: store
		/// filter {5, -1}, empty account filter and Journal allowed: store 5 typed Journal passes,
		/// store 7 fails the store check, and a row typed Unknown skips the type check.
		/// </summary>
		private bool RecordOk(int inStore, string inAccountCode, JournalInformationRowType rowType = JournalInformationRowType.Unknown)
		{
			bool retVal = false;
			if ((_storeDct.Count == 0) || (_storeDct.ContainsKey(inStore)))
			{
				if ((_actcodeDct.Count == 0) || (_actcodeDct.ContainsKey(inAccountCode)))
				{
					if (rowType != JournalInformationRowType.Unknown)
					{
						if (_journalTypesDct.ContainsKey(rowType))
						{
							retVal = true;
						}
					}
					else
					{
						retVal = true;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Merges journalClose's preliminary journals, balance-only rows for unmatched pairs and
		/// its subsidiary table rows into one list, attaching GLBalances by store-and-account key.
		/// </summary>
		public List<JournalInformationDataRow> GeneratePreliminaryCloseReport(JournalClose journalClose, JournalFind journalFind)
		{
			List<JournalInformationDataRow> records = new List<JournalInformationDataRow>();

			//Get the caption names
			Dictionary<int, StoreDisplay> stores = StoreResolver.GetStoresDct();
			Dictionary<string, string> accountCodes = AccountCodeResolver.GetAccountCodesDct();
			Dictionary<string, string> subaccountCodes = AccountCodeResolver.GetSubAccountCodesDct();

			// Every requested store paired with every requested account code; pairs are removed
			// below as journal rows turn up for them.
			Dictionary<string, string> fullStoreActCodes = FullStoreActCodes(journalFind.GetStoresForReport(), journalFind.GetActCodesForReport());
			Dictionary<string, string> combinedStoresRecords = new Dictionary<string, string>();

			// Must come before the first RecordOk call, which reads these filters.
			LoadFilterDictionaries(journalFind.GetStoresForReport(), journalFind.GetActCodesForReport(), journalFind.PreliminaryCloseReportType);

			// Journal rows and balance-only rows are produced only when the Journal flag is
			// requested; the subsidiary rows further down do not depend on it.
			if (journalFind.PreliminaryCloseReportType.HasFlag(JournalPreliminaryCloseReportType.Journal))
			{
				foreach (PreliminaryJournal preliminaryJournal in journalClose.PreliminaryJournals)
				{
					JournalInformationDataRow jidr = new JournalInformationDataRow(preliminaryJournal, stores, accountCodes, subaccountCodes);
					if (RecordOk(jidr.Store, jidr.AccountCode, jidr.RowType))
					{
						records.Add(jidr);
					}
				}
				// The requested pair is struck under its per-store key before CombineStore changes
				// the store, so a journal row for store 3 still clears the pair for store 3; the
				// balance is then read under the combined key.
				foreach (JournalInformationDataRow jidr in records)
				{
					string key = PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode);
					if (fullStoreActCodes.ContainsKey(key))
					{
						fullStoreActCodes.Remove(key);
					}
					if (journalFind.CombineStores)
					{
						jidr.CombineStore();
						//Get store act code key AFTER combine
						key = PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode);
					}
					if (journalClose.GLBalances.ContainsKey(key))
					{
						GLBalance glBalance = journalClose.GLBalances[key];
						jidr.BeginningBalance = glBalance.BeginningBalance;
						jidr.EndingBalance = glBalance.EndingBalance;
					}
				}
				// Each pair left had no journal row and becomes a row holding only balances, with
				// captions resolved from the same lookup dictionaries.
				if (fullStoreActCodes.Count > 0)
				{
					foreach (KeyValuePair<string, string> kvp in fullStoreActCodes)
					{
						JournalInformationDataRow jidr = new JournalInformationDataRow();
						// The key is split back into its store (first part) and account code
						// (second part).
						string[] key = kvp.Key.Split('|');
						jidr.Store = Utilities.ConvertType(key[0], 0);
						jidr.AccountCode = key[1];
						jidr.RowType = JournalInformationRowType.Journal;
						jidr.StoreCaptionLong = StoreResolver.ResolveDisplayStore(jidr.Store, stores, false).StoreCaptionLong;
						jidr.AccountCodeCaption = AccountCodeResolver.ResolveDisplayAccountCode(jidr.AccountCode, accountCodes, false);
						jidr.AccountName = jidr.AccountCodeCaption;
						jidr.SubAccountCodeCaption = AccountCodeResolver.ResolveSubAccountCode(jidr.AccountCode, jidr.SubAccountCode.ToString(), subaccountCodes);

						//Combine the store before checking if we already have a record for this store & act code
						if (journalFind.CombineStores)
						{
							// After combining, the balance is read under the combined key; without
							// combining, the else branch reads it under the original pair key.
							jidr.CombineStore();
							if (journalClose.GLBalances.ContainsKey(PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode)))
							{
								GLBalance glBalance = journalClose.GLBalances[PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode)];
								jidr.BeginningBalance = glBalance.BeginningBalance;
								jidr.EndingBalance = glBalance.EndingBalance;
							}
						}
						else if (journalClose.GLBalances.ContainsKey(kvp.Key))
						{
							GLBalance glBalance = journalClose.GLBalances[kvp.Key];
							jidr.BeginningBalance = glBalance.BeginningBalance;
							jidr.EndingBalance = glBalance.EndingBalance;
						}
						// Balance-only rows pass through the same filters and are typed Journal,
						// so they appear only if that row type is allowed.
						if (RecordOk(jidr.Store, jidr.AccountCode, jidr.RowType))
						{
							if (journalFind.CombineStores)
							{
								string storeActCode = PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode);
								// Several stores can collapse to one combined key, so only the
								// first balance-only row per combined key is kept.
								if (!combinedStoresRecords.ContainsKey(storeActCode))
								{
									combinedStoresRecords.Add(storeActCode, storeActCode);
									records.Add(jidr);
								}
							}
							else
							{
								records.Add(jidr);
							}
						}
					}
				}
			}
			// Subsidiary rows are filtered on their original store before CombineStore, then take
			// balances under their final key, and are added whatever the Journal flag.
			if ((journalClose.JournalSubdt != null) && (journalClose.JournalSubdt.Rows.Count > 0))
			{
				foreach (System.Data.DataRow dr in journalClose.JournalSubdt.Rows)
				{
					JournalInformationDataRow jidr = new JournalInformationDataRow(dr, stores, accountCodes, subaccountCodes);
					if (RecordOk(jidr.Store, jidr.AccountCode, jidr.RowType))
					{
						if (journalFind.CombineStores)
						{
							jidr.CombineStore();
						}
						if (journalClose.GLBalances.ContainsKey(PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode)))
						{
							GLBalance glBalance = journalClose.GLBalances[PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode)];
							jidr.BeginningBalance = glBalance.BeginningBalance;
							jidr.EndingBalance = glBalance.EndingBalance;
						}
						records.Add(jidr);
					}
				}
			}
			return records;
		}

		/// <summary>
		/// Builds its own JournalFind from the arguments and returns every listed journal row
		/// without RecordOk filtering; balances and balance-only rows are added only when inPBB is
		/// true.
		/// </summary>
		public List<JournalInformationDataRow> GetJournalInformation(List<int> inStores, List<string> inAccountCodes, ValueRange<Date> inDateRange, bool inImported, bool inCombine, bool inPBB)
		{
			List<JournalInformationDataRow> records = new List<JournalInformationDataRow>();
			JournalFind journalFind = new JournalFind();
			journalFind.Stores = inStores;
			journalFind.ActCodes = inAccountCodes;
			journalFind.TransDate = inDateRange;
			journalFind.Imported = inImported;
			journalFind.CombineStores = inCombine;
			journalFind.PrintBeginningBalances = inPBB;

			//Get caption names
			Dictionary<int, StoreDisplay> stores = StoreResolver.GetStoresDct();
			Dictionary<string, string> accountCodes = AccountCodeResolver.GetAccountCodesDct();
			Dictionary<string, string> subaccountCodes = AccountCodeResolver.GetSubAccountCodesDct();
			Dictionary<string, string> combinedStoresRecords = new Dictionary<string, string>();

			foreach (Model.GridDataSources.JournalDataRow dr in Model.GridDataSources.JournalDataRow.List(journalFind))
			{
				JournalInformationDataRow jidr = new JournalInformationDataRow(dr, stores, accountCodes, subaccountCodes);
				records.Add(jidr);
			}

			// The first balance seen for a store-and-account key wins; later balances with the
			// same key are ignored.
			Dictionary<string, GLBalance> glBalances = new Dictionary<string, GLBalance>();
			foreach (GLBalance glBalance in GLBalance.List(inDateRange.From, inDateRange.To))
			{
				if (!glBalances.ContainsKey(PreliminaryJournal.GetStoreActCodeKey(glBalance.Store, glBalance.AccountCode)))
				{
					glBalances.Add(PreliminaryJournal.GetStoreActCodeKey(glBalance.Store, glBalance.AccountCode), glBalance);
				}
			}

			Dictionary<string, string> fullStoreActCodes = FullStoreActCodes(journalFind.GetStoresForReport(), journalFind.GetActCodesForReport());
			// Same strike-then-rekey order as the preliminary report: the requested pair is
			// cleared under its per-store key, and the balance is read under the combined key.
			foreach (JournalInformationDataRow jidr in records)
			{
				string key = PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode);
				if (fullStoreActCodes.ContainsKey(key))
				{
					fullStoreActCodes.Remove(key);
				}
				if (journalFind.CombineStores)
				{
					jidr.CombineStore();
					key = PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode);
				}
				if (journalFind.PrintBeginningBalances && glBalances.ContainsKey(key))
				{
					GLBalance glBalance = glBalances[key];
					jidr.BeginningBalance = glBalance.BeginningBalance;
					jidr.EndingBalance = glBalance.EndingBalance;
				}
			}
			// Balance-only rows are added only when beginning balances are printed, and here they
			// are not passed through RecordOk.
			if (journalFind.PrintBeginningBalances)
			{
				if (fullStoreActCodes.Count > 0)
				{
					foreach (KeyValuePair<string, string> kvp in fullStoreActCodes)
					{
						JournalInformationDataRow jidr = new JournalInformationDataRow();
						string[] key = kvp.Key.Split('|');
						jidr.Store = Utilities.ConvertType(key[0], 0);
						jidr.AccountCode = key[1];
						jidr.RowType = JournalInformationRowType.Journal;
						jidr.StoreCaptionLong = StoreResolver.ResolveDisplayStore(jidr.Store, stores, false).StoreCaptionLong;
						jidr.AccountCodeCaption = AccountCodeResolver.ResolveDisplayAccountCode(jidr.AccountCode, accountCodes, false);
						jidr.AccountName = jidr.AccountCodeCaption;
						jidr.SubAccountCodeCaption = AccountCodeResolver.ResolveSubAccountCode(jidr.AccountCode, jidr.SubAccountCode.ToString(), subaccountCodes);

						//Combine the store before checking if we already have a record for this store & act code
						if (journalFind.CombineStores)
						{
							jidr.CombineStore();
							if (glBalances.ContainsKey(PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode)))
							{
								GLBalance glBalance = glBalances[PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode)];
								jidr.BeginningBalance = glBalance.BeginningBalance;
								jidr.EndingBalance = glBalance.EndingBalance;
							}
						}
						else if (glBalances.ContainsKey(kvp.Key))
						{
							GLBalance glBalance = glBalances[kvp.Key];
							jidr.BeginningBalance = glBalance.BeginningBalance;
							jidr.EndingBalance = glBalance.EndingBalance;
						}
						// Keeps one balance-only row per combined key, since several stores can
						// combine to the same key.
						if (journalFind.CombineStores)
						{
							string storeActCode = PreliminaryJournal.GetStoreActCodeKey(jidr.Store, jidr.AccountCode);
							if (!combinedStoresRecords.ContainsKey(storeActCode))
							{
								combinedStoresRecords.Add(storeActCode, storeActCode);
								records.Add(jidr);
							}
						}
						else
						{
							records.Add(jidr);
						}
					}
				}
			}
			return records;
		}
		/// <summary>
		/// Cartesian product of stores and account codes; both lists must be non-null. Example:
		/// stores [1, 2] and codes ["A", "B"] give four keys, and a repeated store or code adds no
		/// extra key.
		/// </summary>
		private Dictionary<string, string> FullStoreActCodes(List<int> inStores, List<string> inActCodes)
		{
			Dictionary<string, string> retVal = new Dictionary<string, string>();
			foreach (int store in inStores)
			{
				foreach (string actCode in inActCodes)
				{
					string key = PreliminaryJournal.GetStoreActCodeKey(store, actCode);
					if (!retVal.ContainsKey(key))
					{
						retVal.Add(key, key);
					}
				}
			}
			return retVal;
		}
	}
}
