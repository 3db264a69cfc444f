/*
 * Fetches per-weekday daily quantity and crew counts from XDPTCAP for one depot. Each
 * CapacityQueueTwo entry is queried for both the requested material and that entry's own material.
 * Get runs one reused command per Queue2 entry, naming the weekday columns from the entry's date.
 * GetDictionary keeps the first row for each "material|weekday" key.
 */
using System.Collections.Generic;
using System;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
	public class CapacityQueueSix
	{
		#region Record Variables
		public  string MaterialType { get; set; }

		public double DailyQty { get; set; }

		public int DailyCrews { get; set; }

		public int DayofWeek { get; set; }
		#endregion

		#region Constructors
		private CapacityQueueSix() { }

		private static List<CapacityQueueSix> Get(string inDepotName, string inMaterialType, Dictionary<string, CapacityQueueTwo> inQueueTwo)
		{
			List<CapacityQueueSix> results = new List<CapacityQueueSix>();
			try
			{
				int dayOfWeek;

				using (var cmd = Database.DbLogon.SqlCommand)
				{
					foreach (KeyValuePair<string, CapacityQueueTwo> rec in inQueueTwo)
					{
						// The weekday from 1 to 7, computed as date number % 7 + 1, picks the
						// DailyQtyN and DailyCrewsN columns.
						dayOfWeek = rec.Value.InstallDate.ToClarionInt() % 7 + 1;

						cmd.CommandText = "" +
							"Select MaterialType,DailyQty" + dayOfWeek.ToString() + ",DailyCrews" + dayOfWeek.ToString() +
							" From XDPTCAP With (NoLock) Where DepotName = @DepotName And (MaterialType = @MaterialType Or MaterialType = @CrossMaterialType)";

						// Clearing first means each pass binds only its own three values to the
						// shared command.
						cmd.Parameters.Clear();
						SqlHelper.AddWithValue(cmd, "@MaterialType", inMaterialType);
						// Example: requested material A with a Queue2 entry for B returns the A
						// and B rows, later keyed as "A|n" and "B|n".
						SqlHelper.AddWithValue(cmd, "@CrossMaterialType", rec.Value.MaterialType);
						SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

						using (SqlDataReader reader = cmd.ExecuteReader())
						{
							while (reader.Read())
							{
								CapacityQueueSix record = new CapacityQueueSix()
								{
									MaterialType = reader.GetString(0),
									DayofWeek = dayOfWeek,
									DailyQty = reader.GetDouble(1),
									DailyCrews = reader.GetInt32(2),
								};

								results.Add(record);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				results = new List<CapacityQueueSix>();
			}
			return results;
		}

		public static Dictionary<string, CapacityQueueSix> GetDictionary(string inDepotName, string inMaterialType, Dictionary<string, CapacityQueueTwo> inQueueTwo)
		{
			Dictionary<string, CapacityQueueSix> results = new Dictionary<string, CapacityQueueSix>();
			foreach (CapacityQueueSix rec in Get(inDepotName, inMaterialType, inQueueTwo))
			{
				if (!results.ContainsKey(rec.MaterialType + "|" + rec.DayofWeek.ToString()))
				{
					results.Add(rec.MaterialType + "|" + rec.DayofWeek.ToString(), rec);
				}
			}
			return results;
		}
		#endregion

	}
}
