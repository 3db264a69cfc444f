/*
 * Counts, per install date and material, the crew-unassigned job lines at one depot that deduct
 * capacity and have units, weighted by each job header's DeductCapacity. Get returns one row per
 * job, date and material. GetDictionary folds those rows into "date|material" keys, built the same
 * way as CapacityQueueTwo's keys. A null range means new Date() through 27 days later, and a query
 * failure yields an empty result.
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
	public class CapacityQueueOne
	{
		#region Record Variables
		public Date InstallDate { get; set; }

		public string MaterialType { get; set; }

		public double Total { get; set; }
		#endregion

		#region Constructors
		private CapacityQueueOne() { }

		private static List<CapacityQueueOne> Get(string inDepotName, ValueRange<Date> inDateRange)
		{
			List<CapacityQueueOne> results = new List<CapacityQueueOne>();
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
					// Grouping includes A.DeductCapacity and JobID, so Sum(A.DeductCapacity) is
					// the header value times the job's matching lines. A header value of 1 with
					// two lines of one material on a date gives 2. JobID is selected but never
					// read.
					cmd.CommandText = "" +
						"Select B.ScheduledInstallDate,B.MaterialType,Sum(A.DeductCapacity),A.JobID " +
						"From XJOBHDR A With (NoLock) Inner Join XJOBDTL B With (NoLock) " +
						"On A.JobID = B.JobID " +
						"Where B.ScheduledInstallDate Between @InstallDateB And @InstallDateE " +
						"And B.CrewName = '' And B.DeductCapacity = 1 And B.ScheduledUnits > 0 " +
						"And B.DepotName = @DepotName " +
						"Group By B.ScheduledInstallDate,B.MaterialType,A.DeductCapacity,A.JobID";

					SqlHelper.AddWithValue(cmd, "@InstallDateB", inDateRange.From);
					SqlHelper.AddWithValue(cmd, "@InstallDateE", inDateRange.To);
					SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							CapacityQueueOne record = new CapacityQueueOne()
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
				results = new List<CapacityQueueOne>();
			}
			return results;
		}

		public static Dictionary<string, CapacityQueueOne> GetDictionary(string inDepotName, ValueRange<Date> inDateRange)
		{
			Dictionary<string, CapacityQueueOne> results = new Dictionary<string, CapacityQueueOne>();
			foreach (CapacityQueueOne rec in Get(inDepotName, inDateRange))
			{
				// Keys are "date|material"; rows per job can repeat a key, so their totals are summed.
				string key = rec.InstallDate.ToString() + "|" + rec.MaterialType;
				CapacityQueueOne existing;
				if (results.TryGetValue(key, out existing))
					existing.Total += rec.Total;
				else
					results.Add(key, rec);
			}
			return results;
		}
		#endregion
	}
}
