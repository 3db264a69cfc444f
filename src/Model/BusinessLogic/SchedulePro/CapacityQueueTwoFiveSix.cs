/*
 * Bundles three related lookups for one depot and material. Queue2 must be built first, because
 * CapacityQueueFive and CapacityQueueSix iterate its entries to find the weekdays to query.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Types;
using Zenlavo.Model.Find;
using Zenlavo.Database;

namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
	public class CapacityQueueTwoFiveSix
	{
		public Dictionary<string, CapacityQueueTwo> Queue2 { get; set; }
		public Dictionary<string, CapacityQueueFive> Queue5 { get; set; }
		public Dictionary<string, CapacityQueueSix> Queue6 { get; set; }

		#region Constructors
		private CapacityQueueTwoFiveSix()
		{
			Queue2 = null;
			Queue5 = null;
			Queue6 = null;
		}

		public static CapacityQueueTwoFiveSix Get(string inDepotName, string inMaterialType, ValueRange<Date> inDateRange)
		{
			CapacityQueueTwoFiveSix results = new CapacityQueueTwoFiveSix();

			try
			{
				results.Queue2 = CapacityQueueTwo.GetDictionary(inDepotName, inDateRange);

				results.Queue5 = CapacityQueueFive.GetDictionary(inDepotName, inMaterialType, results.Queue2);

				results.Queue6 = CapacityQueueSix.GetDictionary(inDepotName, inMaterialType, results.Queue2);
			}
			catch (Exception)
			{
				// Each inner Get already turns query errors into empty data, so this catch sees
				// errors raised outside those queries, such as a duplicate key in
				// CapacityQueueTwo.GetDictionary. The caller then gets all three dictionaries
				// null.
				results = new CapacityQueueTwoFiveSix();
			}
			return results;
		}
		#endregion
	}
}
