/*
 * Loads every UserList row as a login user with a trimmed name, a linked name and an admin flag,
 * ordered by user name, for login and scheduling lists.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Core.Api
{
	/// <summary>
	/// This is the user you need to logon.
	/// </summary>
	[JsonObject]
	public class WindowsUser
	{
		private int _seqNum;
		private string _name;
		private string _zenlavoName;
		private bool _cmmAdmin;

		[JsonConstructor]
		private WindowsUser()
		{
			_seqNum = 0;
			_name = "";
			_zenlavoName = "";
			_cmmAdmin = false;
		}

		/// <summary>
		/// Reads by index in List's select order; CMRights is a byte converted to bool through
		/// ConvertType and exposed as CMMAdim.
		/// </summary>
		private WindowsUser(SqlDataReader rs) : this()
		{
			//SeqNum, User, ZENLAVOName, CMRights
			_seqNum = rs.GetInt32(0);
			_name = rs.GetString(1).Trim();
			_zenlavoName = rs.GetString(2).Trim();
			_cmmAdmin = rs.GetByte(3).ConvertType<bool>(false);
		}

		[JsonProperty]
		public int SeqNum
		{
			get { return _seqNum; }
		}

		[JsonProperty]
		public string Name
		{
			get { return _name; }
		}

		[JsonProperty]
		public string ZenlavoName
		{
			get { return _zenlavoName; }
		}
		[JsonProperty]
		public bool CMMAdim
		{
			get { return _cmmAdmin; }
		}

		public override string ToString()
		{
			return _name;
		}

		/// <summary>
		/// Equality and hashing use SeqNum only.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is WindowsUser && ((WindowsUser)obj).SeqNum == _seqNum;
		}

		public override int GetHashCode()
		{
			return _seqNum.GetHashCode();
		}

		/// <summary>
		/// returns our list for Windows user (used for login and schedule (to build list of ppl to schedule for).
		/// </summary>
		/// <returns></returns>
		public static List<WindowsUser> List()
		{
			List<WindowsUser> rtn = new List<WindowsUser>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Reads the whole table with no active filter.
					cmd.CommandText = "SELECT [SeqNum],[User],[ZENLAVOName],[CMRights] FROM [dbo].[UserList] WITH(NOLOCK) ORDER BY [User] ASC";
					using (SqlDataReader results = cmd.ExecuteReader())
					{
						while (results.Read())
						{
							rtn.Add(new WindowsUser(results));
						}
					}
				}
			}
			catch (Exception)
			{
				// A failed query returns an empty list, so callers cannot tell it apart from an
				// empty table.
				rtn = new List<WindowsUser>();
			}
			return rtn;
		}
	}
}
