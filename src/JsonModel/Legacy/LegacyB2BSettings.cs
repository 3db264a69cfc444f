/*
 * Loads the active rows of the EC_WebSetup table into read-only objects, each holding one
 * supplier's sender ID, account number, client ID, API and secret keys and web address, and
 * exposes them to Newtonsoft.Json through getter-only properties. Get runs a single query and
 * passes each row to the private reader constructor, which reads the columns by ordinal in the
 * SELECT's order. Equality and hashing look only at SeqNum.
 */
using Newtonsoft.Json;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// This is from the EC_WebSetup table - I expect it to go away, Suppliers will be made JSON Object with this information, or these will be in additional arguements.
    /// </summary>
    [JsonObject]
    public class LegacyB2BSettings
    {
        #region Local Storage
        private int _seqNum;
        private string _supplier;
        private string _senderId;
        private string _accountNumber;
        private string _clientId;
        private string _apiKey;
        private string _secretKey;
        private string _webAddress;
        private bool _active;
        #endregion

        #region Constructor(s) / Init
        /// <summary>
        /// Sets every field to an empty string, zero or false so that no property returns null; the
        /// reader constructor runs this first and then overwrites each field.
        /// </summary>
        [JsonConstructor]
        private LegacyB2BSettings()
        {
            _seqNum = 0;
            _supplier = "";
            _senderId = "";
            _accountNumber = "";
            _clientId = "";
            _apiKey = "";
            _secretKey = "";
            _webAddress = "";
            _active = false;
        }

        private LegacyB2BSettings(SqlDataReader rs) : this()
        {
            // Ordinals 0 to 8 follow the column order of the SELECT in Get, so reordering that
            // list without changing these indexes assigns values to the wrong fields or throws on
            // a type mismatch.
            _seqNum = rs.GetInt32(0);
            _supplier = rs.GetString(1);
            _senderId = rs.GetString(2);
            _accountNumber = rs.GetString(3);
            _clientId = rs.GetString(4);
            _apiKey = rs.GetString(5);
            _secretKey = rs.GetString(6);
            _webAddress = rs.GetString(7);
            // Active is stored as a byte and becomes a bool through Utilities.ConvertType, which
            // is also given false.
            _active = Utilities.ConvertType(rs.GetByte(8), false);
        }
        #endregion

        #region Properties
        [JsonProperty]
        public int SeqNum
        {
            get { return _seqNum; }
        }

        [JsonProperty]
        public string Supplier
        {
            get { return _supplier; }
        }

        [JsonProperty]
        public string SenderId
        {
            get { return _senderId; }
        }

        [JsonProperty]
        public string AccountNumber
        {
            get { return _accountNumber; }
        }

        [JsonProperty]
        public string ClientId
        {
            get { return _clientId; }
        }

        [JsonProperty]
        public string ApiKey
        {
            get { return _apiKey; }
        }

        [JsonProperty]
        public string SecretKey
        {
            get { return _secretKey; }
        }

        [JsonProperty]
        public string WebAddress
        {
            get { return _webAddress; }
        }

        [JsonProperty]
        public bool Active
        {
            get { return _active; }
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return _supplier;
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum is compared, so two instances with the same SeqNum are equal even when
            // their supplier or keys differ; GetHashCode hashes the same field to stay consistent
            // with this.
            return obj != null && (obj is LegacyB2BSettings) && ((LegacyB2BSettings)obj).SeqNum == _seqNum;
        }

        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }
        #endregion

        #region Statics
        public static List<LegacyB2BSettings> Get()
        {
            List<LegacyB2BSettings> list = new List<LegacyB2BSettings>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Only rows with Active=1 are returned, sorted by supplier name.
                    cmd.CommandText = "SELECT [SeqNum],[Supplier],[SenderID],[AccountNum],[ClientID],[API_KEY],[Secret_Key],[WebAddress],[Active] FROM [dbo].[EC_WebSetup] WITH(NOLOCK) WHERE [Active]=1 ORDER BY [Supplier] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new LegacyB2BSettings(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a connection error or a NULL column that makes GetString
                // throw, discards the rows already read and returns an empty list, so callers
                // can't tell an error apart from a table with no active rows.
                list = new List<LegacyB2BSettings>();
            }
            return list;
        }
        #endregion
    }
}
