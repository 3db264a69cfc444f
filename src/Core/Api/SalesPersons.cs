/*
 * Loads sales staff from the database into read-only records that serialise to JSON. List starts
 * from the user list and adds salesman details where a name matches, while ListSalespersonsOnly
 * reads the salesman table alone. Both fill records through the same reader constructor, so their
 * SELECTs must keep the column order: salesman, user, inactive flag, email.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Core.Api
{
    [JsonObject]
    public class SalesPersons
    {
        private string _username;
        private string _salesman;
        private bool _active;

        private string _emailAddress;

        [JsonConstructor]
        private SalesPersons()
        {
            _username = "";
            _salesman = "";
            _active = false;
            _emailAddress = "";
        }

        /// <summary>
        /// Reads columns by position. The third column is an inactive flag, so a stored 0 makes
        /// Active true and 1 makes it false.
        /// </summary>
        private SalesPersons(SqlDataReader rs) : this()
        {
            _salesman = rs.GetString(0);
            _username = rs.GetString(1);
            _active = rs.GetByte(2) <= 0;
            _emailAddress = rs.GetString(3);
        }

        [JsonProperty]
        public string Username { get { return _username; } }
        [JsonProperty]
        public string Salesman { get { return _salesman; } }
        [JsonProperty]
        public bool Active { get { return _active; } }
        [JsonProperty]
        public string EmailAddress { get { return _emailAddress; } }

        public override string ToString()
        {
            return _username;
        }

        /// <summary>
        /// Equality ignores EmailAddress: two records with the same username, salesman and Active
        /// compare equal even when their emails differ. GetHashCode hashes those same three values,
        /// so hashed collections agree with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is SalesPersons))
            {
                SalesPersons rhs = obj as SalesPersons;
                return rhs.Username == this._username && rhs.Salesman == this._salesman && rhs.Active == this._active;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return (_username + _salesman + _active.ToString()).GetHashCode();
        }

        public static List<SalesPersons> List(bool activeOnly)
        {
            List<SalesPersons> result = new List<SalesPersons>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The left outer join keeps users that have no matching salesman row. For
                    // those, COALESCE supplies an empty Salesman and Email and an inactive flag of
                    // 0, so they count as active and, sorting on the empty name, come first.
                    command.CommandText = "SELECT COALESCE(S.[Salesman],'') AS [Salesman],U.[User],COALESCE(S.[Inactive],CAST(0 AS tinyint)) AS [Inactive],COALESCE(S.[Email],'') AS [Email] FROM [dbo].[UserList] U WITH(NOLOCK) LEFT OUTER JOIN [dbo].[SlmnMast] S WITH(NOLOCK) ON U.[ZENLAVOName]=S.[Salesman] ";
                    if (activeOnly)
                    {
                        command.CommandText += " WHERE COALESCE(S.[Inactive],CAST(0 AS tinyint))=0 ";
                    }
                    else
                    {
                        // Without activeOnly the filter still admits only the flag values 0 and 1;
                        // a row with any other value is left out.
                        command.CommandText += " WHERE COALESCE(S.[Inactive],CAST(0 AS tinyint))=0 OR COALESCE(S.[Inactive],CAST(0 AS tinyint))=1 ";
                    }
                    command.CommandText += " ORDER BY [Salesman] ASC";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(new SalesPersons(reader));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure yields an empty list, so callers cannot tell a database error from
                // having no rows.
                result = new List<SalesPersons>();
            }
            return result;
        }

        public static List<SalesPersons> ListSalespersonsOnly(bool activeOnly)
        {
            List<SalesPersons> result = new List<SalesPersons>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The username column is a literal empty string and nothing is coalesced. A
                    // NULL Salesman or Email makes GetString throw, and the catch below then
                    // returns an empty list for the whole query.
                    command.CommandText = "SELECT [Salesman],'',[Inactive],[Email] FROM [dbo].[SlmnMast] WITH(NOLOCK) ";
                    if (activeOnly)
                    {
                        command.CommandText += " WHERE [Inactive]=0 ";
                    }
                    else
                    {
                        command.CommandText += " WHERE [Inactive]=0 OR [Inactive]=1 ";
                    }
                    command.CommandText += " ORDER BY [Salesman] ASC";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(new SalesPersons(reader));
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = new List<SalesPersons>();
            }
            return result;
        }
    }
}
