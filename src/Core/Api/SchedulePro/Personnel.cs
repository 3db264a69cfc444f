/*
 * Loads personnel rows for Schedule Pro into read-only objects for JSON output. List builds the
 * query with an optional active filter, and each row passes through the reader constructor.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Core.Api.SchedulePro
{
	/// <summary>
	/// Another version of the personnel object (used in Schedule Pro).
	/// </summary>
	[JsonObject]
	public class Personnel
	{
		/// <summary>
		/// Leaves the flags false and the names empty; the reader constructor starts from these
		/// values.
		/// </summary>
		[JsonConstructor]
		private Personnel()
		{
			SeqNum = 0;
			Id = 0;
			Active = false;
			ShowScheduler = false;
			ShowInstaller = false;
			Firstname = "";
			Lastname = "";
		}

		/// <summary>
		/// In order: SeqNum,WorkerID,Active,ShowScheduler,FirstName,LastName,ShowInstaller
		/// </summary>
		/// <param name="rs"></param>
		private Personnel(SqlDataReader rs) : this()
		{
			// Indexes follow List's select order, where ShowInstaller comes last even though it is
			// declared before the names. The three byte flags become bools through ConvertType,
			// and the names are trimmed of padding.
			SeqNum = rs.GetInt32(0);
			Id = rs.GetInt32(1);
			Active = rs.GetByte(2).ConvertType<bool>(false);
			ShowScheduler = rs.GetByte(3).ConvertType<bool>(false);
			Firstname = rs.GetString(4).Trim();
			Lastname = rs.GetString(5).Trim();
			ShowInstaller = rs.GetByte(6).ConvertType<bool>(false);
		}

		[JsonProperty]
		public int SeqNum { get; private set; }

		[JsonProperty]
		public int Id { get; private set; }

		[JsonProperty]
		public bool Active { get; private set; }

		[JsonProperty]
		public bool ShowScheduler { get; private set; }

		[JsonProperty]
		public bool ShowInstaller { get; private set; }

		[JsonProperty]
		public string Firstname { get; private set; }

		[JsonProperty]
		public string Lastname { get; private set; }

		public override string ToString()
		{
			return $"{Firstname} {Lastname}";
		}

		/// <summary>
		/// Equality and hashing use SeqNum alone.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is Personnel && ((Personnel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns the personnel list, ordered by last and first name.
		/// </summary>
		/// <param name="activeOnly"></param>
		/// <returns></returns>
		public static List<Personnel> List(bool activeOnly)
		{
			List<Personnel> rtn = new List<Personnel>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The Active filter has to go between FROM and ORDER BY; the trailing spaces
					// keep the pieces apart.
					cmd.CommandText = "SELECT [SeqNum],[WorkerID],[Active],[ShowScheduler],[FirstName],[LastName],[ShowInstaller] " +
						"FROM [dbo].[Personnel] WITH(NOLOCK) ";
					if (activeOnly)
						cmd.CommandText += "WHERE [Active]=1 ";
					cmd.CommandText += "ORDER BY [LastName] ASC, [FirstName] ASC";
					using (SqlDataReader results = cmd.ExecuteReader())
					{
						while (results.Read())
							rtn.Add(new Personnel(results));
					}
				}
			}
			catch (Exception)
			{
				// On any error the caller gets an empty list, not the rows read before the
				// failure.
				rtn = new List<Personnel>();
			}
			return rtn;
		}
	}
}
