/*
 * Carries the filter for an accounts receivable totals query between JSON and the model find. The
 * public constructor copies a find into this shape for output, and GetModel copies the five values
 * back into a new find. The Stores and CustomerTypes lists are assigned by reference, so the find
 * and this object share the same list instances.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class AccountsReceivableARTotalsQueryFindJsonModel
		: AbstractFindFilterJsonModel
	{
		[JsonProperty]
		public List<int> Stores { get; set; }

		[JsonProperty]
		public bool CombineStores { get; set; }

		[JsonProperty]
		public List<int> CustomerTypes { get; set; }

		[JsonProperty]
		public bool CombineCustomerTypes { get; set; }

		[JsonProperty]
		public Date Date { get; set; }

		/// <summary>
		/// Newtonsoft uses this private constructor when reading JSON, so any property missing from
		/// the payload keeps these defaults.
		/// </summary>
		[JsonConstructor]
		private AccountsReceivableARTotalsQueryFindJsonModel()
		{
			Stores = null;
			CombineStores = false;
			CustomerTypes = null;
			CombineCustomerTypes = false;
			Date = null;
		}

		public AccountsReceivableARTotalsQueryFindJsonModel(AccountsReceivableARTotalsQueryFind inFind)
			: this()
		{
			// A null find leaves every value at the defaults set by this().
			if (inFind != null)
			{
				Stores = inFind.Stores;
				CombineStores = inFind.CombineStores;
				CustomerTypes = inFind.CustomerTypes;
				CombineCustomerTypes = inFind.CombineCustomerTypes;
				Date = inFind.Date;
			}
		}

		public AccountsReceivableARTotalsQueryFind GetModel()
		{
			return new AccountsReceivableARTotalsQueryFind
			{
				Stores = Stores,
				CombineStores = CombineStores,
				CustomerTypes = CustomerTypes,
				CombineCustomerTypes = CombineCustomerTypes,
				Date = Date,
			};
		}
	}
}
