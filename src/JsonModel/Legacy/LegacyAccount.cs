/*
 * Loads rows of the ChtActs table, each paired with its GST code, and exposes them as read-only
 * JSON objects. List builds the query, optionally limited to active accounts, and maps each row
 * through the reader constructor, whose column positions follow the select list. Accounts compare
 * equal by Code alone.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Utility;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// LegacyAccount
    /// </summary>
    public class LegacyAccount
    {

        private int _seqNum;
        private string _code;
        private string _subCode;
        private string _name;
        private string _accountType;
        private bool _active;
        private LegacyGstCode _gstCode;

        /// <summary>
        /// Used by deserialization and chained by the reader constructor; GstCode stays null until
        /// a row supplies one.
        /// </summary>
        [JsonConstructor]
        private LegacyAccount()
        {
            _seqNum = 0;
            _code = "";
            _subCode = "";
            _name = "";
            _accountType = "";
            _active = false;
            _gstCode = null;
        }

        /// <summary>
        /// Reads columns 0 to 7 by position in the order List selects them; column 5 is the stored
        /// InActive flag, inverted into Active, and columns 6 and 7 build the GST code.
        /// </summary>
        private LegacyAccount(SqlDataReader rs)
            : this()
        {
            this._seqNum = rs.GetInt32(0);
            this._code = rs.GetString(1);
            this._subCode = rs.GetString(2);
            this._name = rs.GetString(3);
            this._accountType = rs.GetString(4);
            this._active = !Utilities.ConvertType<bool>(rs.GetByte(5), false); // "InActive" is stored as 1 (true) or 0 (false)
            this._gstCode = new LegacyGstCode(rs.GetInt32(6), rs.GetString(7));
        }

        [JsonProperty]
        public int SeqNum
        {
            get
            {
                return _seqNum;
            }
        }

        [JsonProperty]
        public string Code
        {
            get
            {
                return _code;
            }
        }

        [JsonProperty]
        public string SubCode
        {
            get
            {
                return _subCode;
            }
        }

        [JsonProperty]
        public string Name
        {
            get
            {
                return _name;
            }
        }

        [JsonProperty]
        public string AccountType
        {
            get
            {
                return _accountType;
            }
        }

        [JsonProperty]
        public bool Active
        {
            get
            {
                return _active;
            }
        }

        [JsonProperty]
        public LegacyGstCode GstCode
        {
            get
            {
                return _gstCode;
            }
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Equality and hashing use only Code, so two accounts with the same code but different
        /// sub-codes or names count as the same account.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is LegacyAccount) && (((LegacyAccount)obj).Code == _code));
        }

        public override int GetHashCode()
        {
            return _code.GetHashCode();
        }

        /// <summary>
        /// Returns accounts ordered by ActCode, or null when any exception occurs, as opposed to an
        /// empty list when no rows match. activeOnly adds the InActive=0 filter.
        /// </summary>
        public static List<LegacyAccount> List(bool activeOnly)
        {
            List<LegacyAccount> list = new List<LegacyAccount>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The inner JOIN leaves out any account whose GSTCodeSeqNum has no matching
                    // GstCodes row.
                    command.CommandText = "SELECT A.[SeqNum],A.[ActCode],A.[SubstCode],A.[ActName],A.[ActType],A.[InActive],G.[SeqNum],G.[GSTCode] "
                                        + "FROM [dbo].[ChtActs] A WITH(NOLOCK) JOIN [dbo].[GstCodes] G WITH(NOLOCK) ON A.[GSTCodeSeqNum]=G.[SeqNum] ";
                    if (activeOnly)
                    {
                        command.CommandText += "WHERE A.[InActive]=0 ";
                    }
                    command.CommandText += "ORDER BY A.[ActCode] ASC";
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new LegacyAccount(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                list = null;
            }
            return list;
        }


    }
}
