/*
 * Loads manufacturer rows for a grid: List gives the ManufacturerFind a fresh command holding a
 * fixed SELECT, lets the find apply its filter, then turns each result row into a
 * ManufacturerDataRow through the private reader constructor.
 */
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
	public class ManufacturerDataRow
	{
		#region properties

		public int SeqNum { get; set; }
		public string Manufacturer { get; set; }
		public string ManufacturerContact { get; set; }
		public string ManufacturerContactPhone { get; set; }
		public string PayTo { get; set; }
		public string PayToContact { get; set; }
		public string PayToContactPhone { get; set; }

		#endregion
		//------------------------------------------------------------------------
		#region Constructors
		private ManufacturerDataRow(SqlDataReader rs)
		{
			// Columns are read by position, so indexes 0 to 6 must follow the SELECT order in
			// BASE_QUERY; GetString and GetInt32 throw on a NULL value, and none of these columns
			// is coalesced.
			SeqNum = rs.GetInt32(0);
			Manufacturer = rs.GetString(1);
			ManufacturerContact = rs.GetString(2);
			ManufacturerContactPhone = rs.GetString(3);
			PayTo = rs.GetString(4);
			PayToContact = rs.GetString(5);
			PayToContactPhone = rs.GetString(6);
		}
		#endregion

		//------------------------------------------------------------------------
		#region statics
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ManufacturerDataRow).FullName);

		private static string BASE_QUERY = "SELECT [SeqNum], [Manufacturer], [Manf_Cont], [Manf_Cont_Phone], [Pay_To], [Payee_Cont], [Payee_Cont_Phone] FROM dbo.[Manufacturer] with (NOLOCK)";

		public static List<ManufacturerDataRow> List(ManufacturerFind inManfFind)
		{
			List<ManufacturerDataRow> returnVal = new List<ManufacturerDataRow>();
			try
			{

				using (SqlCommand sqlCom = Database.DbLogon.SqlCommand)
				{
					// The find gets the command and the base text before BuildFilter runs, so
					// whatever the find adds lands on that same command, which the using block
					// disposes after reading.
					inManfFind.SqlCommand = sqlCom;
					inManfFind.SqlCommand.CommandText = BASE_QUERY;
					inManfFind.BuildFilter(false);
					using (SqlDataReader rs = inManfFind.SqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							returnVal.Add(new ManufacturerDataRow(rs));
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return returnVal;
		}

		#endregion
	}
}
