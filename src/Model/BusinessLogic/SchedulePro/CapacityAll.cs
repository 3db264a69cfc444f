/*
 * Computes, for one depot, a per-date total of scheduled units scaled by daily capacity limits,
 * returned keyed by install date. GetDictionary calls the private Get, which picks one of two
 * query shapes from ScheduleProSettings. With manual calculation and quantity-available capacity,
 * it first counts depot limit rows, then runs one query per day against that day's weekday limit
 * column. Otherwise it runs a single range query against per-crew limits. A null range means today
 * plus the next 27 days, and any exception inside Get yields an empty list, so a failure looks the
 * same as no scheduled work.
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
	public class CapacityAll
	{
		#region Record Variables
		public Date InstallDate { get; set; }

		public double Total { get; set; }
		#endregion

		#region Constructors
		private CapacityAll() { }

		/// <summary>
		/// Each query groups by ScheduledInstallDate, so both branches give at most one row per
		/// install date.
		/// </summary>
		private static List<CapacityAll> Get(string inDepotName, ValueRange<Date> inDateRange)
		{
			List<CapacityAll> results = new List<CapacityAll>();
			try
			{
				int b;
				int e;
				if (inDateRange != null)
				{
					b = inDateRange.From.ToClarionInt();
					e = inDateRange.To.ToClarionInt();
				}
				else
				{
					b = Date.Now.ToClarionInt();
					// e is inclusive, so the default loop covers 28 days.
					e = b + 27;
				}

				double calculateCrewRatio;
				int dayOfWeek;

				if (DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity == Flags.CalculateCapacity.Manual &&
							DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == Flags.CapacityType.QtyAvailable)
				{
					using (var cmd = Database.DbLogon.SqlCommand)
					{
						cmd.CommandText = "" +
							"Select Count(*) " +
							"From XDPTCAP With (NoLock) " +
							"Where DepotName = @DepotName " +
							"And (DailyLimit1 > 0 Or DailyLimit2 > 0 Or DailyLimit3 > 0 Or DailyLimit4 > 0 Or DailyLimit5 > 0 Or DailyLimit6 > 0 Or DailyLimit7 > 0)";

						SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

						// The ratio is one over the number of depot rows with any positive weekday
						// limit; with 4 such rows, every summed value below is multiplied by 0.25.
						calculateCrewRatio = 1f / SqlHelper.ExecuteScalar(cmd, 0.0);
					}

					for (int ii = b; ii <= e; ii++)
					{
						// Maps the day number to 1..7 to pick one of DailyLimit1..DailyLimit7: day
						// 80000 gives 80000 % 7 = 4, so DailyLimit5. The number is spliced into
						// the SQL text because a column name cannot be a parameter.
						dayOfWeek = (ii % 7) + 1;

						using (SqlCommand cmd2 = DbLogon.SqlCommand)
						{
							cmd2.CommandText = "" +
								"Select " +
								"A.ScheduledInstallDate," +
								"Sum(A.ScheduledUnits/B.DailyLimit" + dayOfWeek.ToString() + ") * @CrewRatio" +
								" From XJOBDTL A With (NoLock) Inner Join XDPTCAP B  With (NoLock) " +
								"On A.MaterialType = B.MaterialType " +
								" And A.DepotName = B.DepotName " +
								" Where B.DailyLimit" + dayOfWeek.ToString() + " > 0 And A.ScheduledInstallDate = @InstallDate And " +
								" A.DeductCapacity = 1 And A.DepotName = @DepotName Group By A.ScheduledInstallDate";

							SqlHelper.AddWithValue(cmd2, "@CrewRatio", calculateCrewRatio);
							SqlHelper.AddWithValue(cmd2, "@InstallDate", Date.DateFromInt(ii, true));
							SqlHelper.AddWithValue(cmd2, "@DepotName", inDepotName);

							using (SqlDataReader reader = cmd2.ExecuteReader())
							{
								while (reader.Read())
								{
									CapacityAll record = new CapacityAll()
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
				else
				{
					// This branch binds Date values for a Between rather than integers, so the
					// default range is rebuilt here as dates.
					if (inDateRange == null)
					{
						Date d = Date.Now;
						inDateRange = new ValueRange<Date>(d, new Date(d).AddDays(27.0));
					}

					using (var cmd = Database.DbLogon.SqlCommand)
					{
						cmd.CommandText = "" +
														"Select A.ScheduledInstallDate,Sum(A.ScheduledUnits/B.DailyLimit) " +
														"From XJOBDTL A With (NoLock) " +
														"Inner Join XCRWCAP B  With (NoLock) " +
														"On A.CrewName = B.CrewName " +
														"And A.MaterialType = B.MaterialType " +
														"Where B.DailyLimit > 0 " +
														"And A.ScheduledInstallDate Between @InstallDateB And @InstallDateE " +
														"And A.CrewName <> '' And A.DeductCapacity = 1 " +
														"And A.DepotName = @DepotName " +
														"Group By A.ScheduledInstallDate";

						SqlHelper.AddWithValue(cmd, "@InstallDateB", inDateRange.From);
						SqlHelper.AddWithValue(cmd, "@InstallDateE", inDateRange.To);
						SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

						using (SqlDataReader reader = cmd.ExecuteReader())
						{
							while (reader.Read())
							{
								CapacityAll record = new CapacityAll()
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
				results = new List<CapacityAll>();
			}
			return results;
		}

		public static Dictionary<Date, CapacityAll> GetDictionary(string inDepotName, ValueRange<Date> inDateRange)
		{
			Dictionary<Date, CapacityAll> results = new Dictionary<Date, CapacityAll>();
			foreach (CapacityAll rec in Get(inDepotName, inDateRange))
			{
				// Add throws on a repeated date, and that is not caught here; the per-date
				// grouping in Get is what keeps the keys unique.
				results.Add(rec.InstallDate, rec);
			}
			return results;
		}
		#endregion
	}
}
