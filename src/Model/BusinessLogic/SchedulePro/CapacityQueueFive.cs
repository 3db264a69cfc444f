/*
 * Looks up, for one depot and material, the cross-material daily quantity and average material
 * count for each weekday on which CapacityQueueTwo has unassigned work. Get walks the Queue2
 * dictionary, derives a weekday from 1 to 7 from each entry's install date, and reruns one reused
 * command against that weekday's columns in XDPTCAP2. GetDictionary then keys the rows by cross
 * material type and weekday, keeping the first row for each key.
 */
using System.Collections.Generic;
using System;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
	public class CapacityQueueFive
	{
		#region Record Variables
		public string MaterialType { get; set; }

		public double CrossDailyQty { get; set; }

		public double AvgNumOfMaterials { get; set; }

		public int DayofWeek { get; set; }
		#endregion

		#region Constructors
		private CapacityQueueFive() { }

		private static List<CapacityQueueFive> Get(string inDepotName, string inMaterialType, Dictionary<string, CapacityQueueTwo> inQueueTwo)
		{
			List<CapacityQueueFive> results = new List<CapacityQueueFive>();
			try
			{
				int dayOfWeek;

				using (var cmd = Database.DbLogon.SqlCommand)
				{
					// Only the entry's date feeds the query; its material is not used, so entries
					// that share a weekday return the same rows.
					foreach (KeyValuePair<string, CapacityQueueTwo> rec in inQueueTwo)
					{
						// Date number % 7 + 1 gives a weekday from 1 to 7, which is appended to
						// the column names.
						dayOfWeek = rec.Value.InstallDate.ToClarionInt() % 7 + 1;

						cmd.CommandText = "" +
							"Select CrossDailyQty" + dayOfWeek.ToString() + ",AvgNumOfMaterials" + dayOfWeek.ToString() + ",CrossMaterialType " +
							"From XDPTCAP2 With (NoLock) " +
							"Where DepotName = @DepotName And MaterialType = @MaterialType";

						// AddWithValue adds parameters on every pass over the same command,
						// so the previous pass's parameters are cleared first.
						cmd.Parameters.Clear();
						SqlHelper.AddWithValue(cmd, "@MaterialType", inMaterialType);
						SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

						using (SqlDataReader reader = cmd.ExecuteReader())
						{
							while (reader.Read())
							{
								CapacityQueueFive record = new CapacityQueueFive()
								{
									MaterialType = reader.GetString(2),
									DayofWeek = dayOfWeek,
									CrossDailyQty = reader.GetDouble(0),
									AvgNumOfMaterials = reader.GetDouble(1),
								};

								results.Add(record);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				results = new List<CapacityQueueFive>();
			}
			return results;
		}

		public static Dictionary<string, CapacityQueueFive> GetDictionary(string inDepotName, string inMaterialType, Dictionary<string, CapacityQueueTwo> inQueueTwo)
		{
			Dictionary<string, CapacityQueueFive> results = new Dictionary<string, CapacityQueueFive>();
			foreach (CapacityQueueFive rec in Get(inDepotName, inMaterialType, inQueueTwo))
			{
				// The key takes the form "crossMaterial|weekday", such as "B|3". Later rows for
				// other dates on the same weekday are dropped rather than raising.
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
