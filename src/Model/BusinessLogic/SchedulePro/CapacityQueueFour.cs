/*
 * Totals, per install date, the crew-assigned work at one depot that bears on one requested
 * material, using a formula chosen from ScheduleProSettings. With crews-available capacity, each
 * job line counts as its units over its crew's limit for the line's material, but only for crews
 * that also have a positive limit for the requested material. With automatic calculation, that
 * fraction is scaled by the crew's limit for the requested material. Otherwise, raw units of the
 * requested material are summed. A null range means new Date() through 27 days later, and any
 * exception gives an empty result.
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
	public class CapacityQueueFour
	{
		#region Record Variables
		public Date InstallDate { get; set; }

		public double Total { get; set; }
		#endregion

		#region Constructors
		private CapacityQueueFour() { }

		private static List<CapacityQueueFour> Get(string inDepotName, string inMaterialType, ValueRange<Date> inDateRange)
		{
			List<CapacityQueueFour> results = new List<CapacityQueueFour>();
			try
			{
				if (inDateRange == null)
				{
					Date d = new Date();
					Date d2 = new Date(d).AddDays(27.0);

					inDateRange = new ValueRange<Date>(d, d2);
				}

				using (var cmd = Database.DbLogon.SqlCommand)
				{
					if (DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == Flags.CapacityType.CrewsAvailable)
					{
						// Example: a crew with limit 100 for the line's material and a 50-unit
						// line adds 0.5 to that date.
						cmd.CommandText = "" +
							"Select A.ScheduledInstallDate, Sum(A.ScheduledUnits/B.DailyLimit) " +
							"From XJOBDTL A With (NoLock) Inner Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName And A.MaterialType = B.MaterialType " +
							"Inner Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName " +
							"Where B.DailyLimit > 0 And C.MaterialType = @MaterialType And C.DailyLimit > 0 " +
							"And A.ScheduledInstallDate Between @InstallDateB And @InstallDateE And A.CrewName <> '' " +
							"And A.DeductCapacity = 1 And A.DepotName = @DepotName " +
							"Group By A.ScheduledInstallDate ";
					}
					else
					{
						if (DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity == Flags.CalculateCapacity.Automatic)
						{
							// Scaling by C.DailyLimit turns the crew fraction into units of the
							// requested material: the 0.5 above, with C.DailyLimit 40, adds 20.
							cmd.CommandText = "" +
								"Select A.ScheduledInstallDate, Sum((A.ScheduledUnits/B.DailyLimit) * C.DailyLimit ) " +
								"From XJOBDTL A With (NoLock) Inner Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName And A.MaterialType = B.MaterialType " +
								"Inner Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName " +
								"Where B.DailyLimit > 0 And C.MaterialType = @MaterialType And C.DailyLimit > 0 " +
								"And A.ScheduledInstallDate Between @InstallDateB And @InstallDateE And A.CrewName <> '' " +
								"And A.DeductCapacity = 1 And A.DepotName = @DepotName " +
								"Group By A.ScheduledInstallDate ";
						}
						else
						{
							cmd.CommandText = "" +
								"Select ScheduledInstallDate, Sum(ScheduledUnits) " +
								"From XJOBDTL With (NoLock) " +
								"Where ScheduledInstallDate Between @InstallDateB And @InstallDateE And CrewName <> ''  " +
								"And MaterialType = @MaterialType And DeductCapacity = 1  And  DepotName = @DepotName " +
								"Group By ScheduledInstallDate ";
						}
					}

					// All three query texts use these four parameters, so they are bound once
					// after the text is chosen.
					SqlHelper.AddWithValue(cmd, "@InstallDateB", inDateRange.From);
					SqlHelper.AddWithValue(cmd, "@InstallDateE", inDateRange.To);
					SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);
					SqlHelper.AddWithValue(cmd, "@MaterialType", inMaterialType);

					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							CapacityQueueFour record = new CapacityQueueFour()
							{
								InstallDate = Date.DateFromString(reader.GetString(0)),
								Total = reader.GetDouble(1),
							};

							results.Add(record);
						}
					}
				}
			}
			catch (Exception)
			{
				results = new List<CapacityQueueFour>();
			}
			return results;
		}

		/// <summary>
		/// The argument order differs from Get, with the range before the material. Add throws if a
		/// date repeats, which the per-date grouping prevents.
		/// </summary>
		public static Dictionary<Date, CapacityQueueFour> GetDictionary(string inDepotName, ValueRange<Date> inDateRange, string inMaterialType)
		{
			Dictionary<Date, CapacityQueueFour> results = new Dictionary<Date, CapacityQueueFour>();

			foreach (CapacityQueueFour rec in Get(inDepotName, inMaterialType, inDateRange))
			{
				results.Add(rec.InstallDate, rec);
			}
			return results;
		}
		#endregion
	}
}
