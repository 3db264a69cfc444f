/*
 * Sums scheduled units per install date and material for one depot's lines that deduct capacity,
 * have units and have no crew assigned. Get is public and returns the rows directly, while
 * GetDictionary keys them as "date|material". CapacityQueueTwoFiveSix passes that dictionary to
 * CapacityQueueFive and CapacityQueueSix, which iterate it. A null range means new Date() through
 * 27 days later, and a query failure yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Model.Types;
using Zenlavo.Model.Find;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
	public class CapacityQueueTwo
	{
		#region Record Variables
		public Date InstallDate { get; set; }

		public string MaterialType { get; set; }

		public double Total { get; set; }
		#endregion

		#region Constructors
		private CapacityQueueTwo() { }

		public static List<CapacityQueueTwo> Get(string inDepotName, ValueRange<Date> inDateRange)
		{
			List<CapacityQueueTwo> results = new List<CapacityQueueTwo>();
			if (inDateRange == null)
			{
				Date d = new Date();
				Date d2 = new Date(d).AddDays(27.0);

				inDateRange = new ValueRange<Date>(d, d2);
			}
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = "" +
						"Select A.ScheduledInstallDate,A.MaterialType, Sum(A.ScheduledUnits) " +
						"From XJOBDTL A With (NoLock) " +
						"Where A.DepotName = @DepotName And A.ScheduledInstallDate Between @InstallDateB And @InstallDateE " +
						"And A.DeductCapacity = 1 And A.ScheduledUnits > 0 " +
						"And A.CrewName = '' " +
						"Group By A.ScheduledInstallDate,A.MaterialType";

					SqlHelper.AddWithValue(cmd, "@InstallDateB", inDateRange.From);
					SqlHelper.AddWithValue(cmd, "@InstallDateE", inDateRange.To);
					SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							CapacityQueueTwo record = new CapacityQueueTwo()
							{
								InstallDate = Date.DateFromString(reader.GetString(0)),
								MaterialType = reader.GetString(1),
								Total = reader.GetDouble(2),
							};

							results.Add(record);
						}
					}
				}
			}
			catch (Exception)
			{
				results = new List<CapacityQueueTwo>();
			}
			return results;
		}

		public static Dictionary<string, CapacityQueueTwo> GetDictionary(string inDepotName, ValueRange<Date> inDateRange)
		{
			Dictionary<string, CapacityQueueTwo> results = new Dictionary<string, CapacityQueueTwo>();
			foreach (CapacityQueueTwo rec in Get(inDepotName, inDateRange))
			{
				// Add throws on a repeated key, and that is not caught here; the Group By on date
				// and material prevents repeats.
				results.Add(rec.InstallDate.ToString() + "|" + rec.MaterialType, rec);
			}
			return results;
		}
		#endregion
	}
}
