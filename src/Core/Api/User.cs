/*
 * Lists login users joined to their salesman records with each salesman's active state, and also
 * generates random passwords from a cryptographic random source. List maps each row through the
 * reader constructor, which expects salesman, user name and inactive flag in that order.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zenlavo.Core.Api
{
	[JsonObject]
	public class User
	{
		private string _username;
		private string _salesman;
		private bool _active;

		[JsonConstructor]
		private User()
		{
			_username = "";
			_salesman = "";
			_active = false;
		}

		/// <summary>
		/// Any column may be DBNull, because the salesman side comes from a left outer join. Null
		/// strings become empty and a null flag leaves the user inactive. The third column is
		/// Inactive, so a nonzero byte gives Active false and zero gives true.
		/// </summary>
		private User(System.Data.SqlClient.SqlDataReader rs) : this()
		{
			//Order is: Salesman,user,inactive
			object test = rs.GetValue(0);
			if (test is null || test == DBNull.Value)
			{
				_salesman = "";
			}
			else
				_salesman = test.ToString();
			test = rs.GetValue(1);
			if (test is null || test == DBNull.Value)
			{
				_username = "";
			}
			else
				_username = test.ToString();
			test = rs.GetValue(2);
			if (test is null || test == DBNull.Value)
			{
				_active = false;
			}
			else
				_active = (Convert.ToByte(test) > 0 ? false : true);
		}

		[JsonProperty]
		public string Username
		{
			get { return _username; }
		}

		[JsonProperty]
		public string Salesman
		{
			get { return _salesman; }
		}

		[JsonProperty]
		public bool Active
		{
			get { return _active; }
		}

		public override string ToString()
		{
			return _username;
		}
		/// <summary>
		/// Compares all three fields, and GetHashCode hashes their concatenation so equal users
		/// hash alike.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj != null && obj is User)
			{
				User o = obj as User;
				return o.Username == _username && o.Salesman == _salesman && o.Active == _active;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return (_username + _salesman + _active.ToString()).GetHashCode();
		}

		public static string CreateRandomPassword()
		{
			String chars = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ1234567891234567890";
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				// The length is 8 plus a value from 0 to 5, so passwords run from 8 to 13
				// characters, each drawn through NextRandom from the chars string.
				int strLength = 8 + NextRandom(rng, 6);
				char[] _str = new char[strLength];
				for (int i = 0; i < strLength; i++)
					_str[i] = chars[NextRandom(rng, chars.Length)];
				return new string(_str);
			}
		}

		private static int NextRandom(RandomNumberGenerator rng, int maxExclusive)
		{
			byte[] buffer = new byte[4];
			// Rejection sampling keeps every result equally likely. limit is uint.MaxValue minus
			// its remainder by maxExclusive: for 6, 4294967295 leaves 3, so limit is 4294967292
			// and any value at or above it is redrawn. maxExclusive must be positive.
			uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxExclusive);
			uint value;
			do
			{
				rng.GetBytes(buffer);
				value = BitConverter.ToUInt32(buffer, 0);
			} while (value >= limit);
			return (int)(value % (uint)maxExclusive);
		}

		/// <summary>
		/// Returns our list of users.
		/// </summary>
		/// <param name="activeOnly"></param>
		/// <returns></returns>
		public static List<User> List(bool activeOnly)
		{
			List<User> rtn = new List<User>();
			try
			{
				using (System.Data.SqlClient.SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = "SELECT S.[Salesman],U.[User],S.[Inactive] FROM [dbo].[UserList] U WITH(NOLOCK) " +
						"LEFT OUTER JOIN [dbo].[SlmnMast] S WITH(NOLOCK) ON U.[ZENLAVOName]=S.[Salesman] ";
					if (activeOnly)
					{
						// Filtering on S.[Inactive]=0 also drops users with no matching salesman
						// row, since a null Inactive is not equal to 0.
						sqlCommand.CommandText += "WHERE S.[Inactive]=0 ";
					}
					sqlCommand.CommandText += "ORDER BY S.[Salesman] ASC";
					using (System.Data.SqlClient.SqlDataReader results = sqlCommand.ExecuteReader())
					{
						while (results.Read())
						{
							rtn.Add(new User(results));
						}
					}
				}
			}
			catch (Exception)
			{
				rtn = new List<User>();
			}
			return rtn;
		}
	}
}
