/*
 * Totals job-header DeductCapacity per install date for crew-assigned work at one depot. With
 * material "ALL", the GetDictionary default, Get returns one row per job and material on each
 * date, and GetDictionary sums them. With a specific material, the SQL sums per date, counting
 * only lines whose crew has positive limits for both the line's material and the requested one. A
 * null range means new Date() through 27 days later, and any exception yields an empty result.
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
	public class CapacityQueueThree
	{
		#region Record Variables
		public Date InstallDate { get; set; }

		public double Total { get; set; }
		#endregion

		#region Constructors
		private CapacityQueueThree()
		{

		}

		private static List<CapacityQueueThree> Get(string inDepotName, string inMaterialType, ValueRange<Date> inDateRange)
		{
			List<CapacityQueueThree> results = new List<CapacityQueueThree>();
			try
			{
				if (inDateRange == null)
				{
					Date d = new Date();
					Date d2 = new Date(d).AddDays(27.0);

					inDateRange = new ValueRange<Date>(d, d2);
				}

				if (inMaterialType == "ALL")
				{
					using (var cmd = Database.DbLogon.SqlCommand)
					{
						// MaterialType is grouped on but not selected, so a job with
						// DeductCapacity 1 and lines of two materials on one date gives two rows
						// and adds 2 for that date. Only lines with positive units count here,
						// unlike in the material-specific query.
						cmd.CommandText = "" +
						"Select B.ScheduledInstallDate,A.DeductCapacity,A.JobID " +
						"From XJOBHDR A With (NoLock) Inner Join XJOBDTL B With (NoLock) " +
						"On A.JobID = B.JobID Where B.ScheduledInstallDate Between @InstallDateB And @InstallDateE " +
						"And B.CrewName <> '' And B.DeductCapacity = 1 And B.DepotName = @DepotName And B.ScheduledUnits > 0  " +
						"Group By B.ScheduledInstallDate,A.DeductCapacity,A.JobID,B.MaterialType";

						SqlHelper.AddWithValue(cmd, "@InstallDateB", inDateRange.From);
						SqlHelper.AddWithValue(cmd, "@InstallDateE", inDateRange.To);
						SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

						using (SqlDataReader reader = cmd.ExecuteReader())
						{
							while (reader.Read())
							{
								CapacityQueueThree record = new CapacityQueueThree()
								{
									InstallDate = Date.DateFromString(reader.GetString(0)),
									Total = reader.GetDouble(1),
								};

								results.Add(record);
							}
						}
					}
				}
				else
				{
					using (var cmd = Database.DbLogon.SqlCommand)
					{
						// Each line's header DeductCapacity is summed once per matching C row.
						// Lines without a positive crew limit for their own material drop out
						// through the B join.
						cmd.CommandText = "" +
							"Select D.ScheduledInstallDate, Sum(A.DeductCapacity) " +
							"From XJOBHDR A With (NoLock) Inner Join XJOBDTL D With (NoLock) On A.JobID = D.JobID " +
							"Inner Join XCRWCAP B With (NoLock) On D.CrewName = B.CrewName And D.MaterialType = B.MaterialType " +
							"Inner Join XCRWCAP C With (NoLock) On D.CrewName = C.CrewName " +
							"Where B.DailyLimit > 0 And C.MaterialType = @MaterialType And C.DailyLimit > 0 " +
							"And D.ScheduledInstallDate Between @InstallDateB And @InstallDateE And D.CrewName <> '' " +
							"And D.DeductCapacity = 1 And D.DepotName = @DepotName " +
							"Group By D.ScheduledInstallDate";

						SqlHelper.AddWithValue(cmd, "@InstallDateB", inDateRange.From);
						SqlHelper.AddWithValue(cmd, "@InstallDateE", inDateRange.To);
						SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);
						SqlHelper.AddWithValue(cmd, "@MaterialType", inMaterialType);

						using (SqlDataReader reader = cmd.ExecuteReader())
						{
							while (reader.Read())
							{
								CapacityQueueThree record = new CapacityQueueThree()
								{
									InstallDate = Date.DateFromString(reader.GetString(0)),
									Total = reader.GetDouble(1),
								};

								results.Add(record);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				results = new List<CapacityQueueThree>();
			}
			return results;
		}

		public static Dictionary<Date, CapacityQueueThree> GetDictionary(string inDepotName, ValueRange<Date> inDateRange, string inMaterialType = "ALL")
		{
			Dictionary<Date, CapacityQueueThree> results = new Dictionary<Date, CapacityQueueThree>();

			foreach (CapacityQueueThree rec in Get(inDepotName, inMaterialType, inDateRange))
			{
				// Merging by date turns the per-job rows of the ALL query into one total per day;
				// the material-specific query already returns one row per date.
				if (results.ContainsKey(rec.InstallDate))
				{
					CapacityQueueThree cqt = results[rec.InstallDate];
					cqt.Total = cqt.Total + rec.Total;
					results[rec.InstallDate] = cqt;
				}
				else
				{
					results.Add(rec.InstallDate, rec);
				}
			}
			return results;
		}
		#endregion
	}
}
