/*
 * Carries the management company credit status report filter (store ids, a combine flag and a main
 * customer sequence number) between the model find and a JSON shape. Values come in through the
 * public constructor and go out through GetModel.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Find;

namespace Zenlavo.JsonModel.Find
{
	public class ManagementCompanyCreditStatusReportFindJsonModel
	{
		[JsonProperty]
		public List<int> Stores { get; set; }
		[JsonProperty]
		public bool CombineStores { get; set; }
		[JsonProperty]
		public int MainCustomerSeqNum { get; set; }

		private ManagementCompanyCreditStatusReportFindJsonModel()
		{
			Stores = null;
			CombineStores = false;
			// Zero is the sequence number that stays in place when the find passed in is null.
			MainCustomerSeqNum = 0;
		}

		public ManagementCompanyCreditStatusReportFindJsonModel(ManagementCompanyCreditStatusReportFind statusReportFind)
			: this()
		{
			if (statusReportFind != null)
			{
				Stores = statusReportFind.Stores;
				CombineStores = statusReportFind.CombineStores;
				MainCustomerSeqNum = statusReportFind.MainCustomerSeqNum;
			}
		}

		public ManagementCompanyCreditStatusReportFind GetModel()
		{
			return new ManagementCompanyCreditStatusReportFind
			{
				Stores = Stores,
				CombineStores = CombineStores,
				MainCustomerSeqNum = MainCustomerSeqNum,
			};
		}
	}
}
