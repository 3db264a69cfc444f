using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;


namespace Zenlavo.Core.Api.CMM
{
    /// <summary>
    /// One entry from the CMALRTYP lookup table; entries are equal when their sequence numbers
    /// match.
    /// </summary>
    [JsonObject]
    public class AlertType
    {
        /// <summary>
        /// Sequence number serves as the identity used by Equals and GetHashCode.
        /// </summary>
        private int _seqNum;				 //PK
        private bool _active;						 
        private string _value;					 

        [JsonConstructor]
        private AlertType()
        {
            _seqNum = 0;
            _active = false;					 	 
            _value = "";					 	 
        }

        private AlertType(SqlDataReader rs) : this()
        {
            _seqNum = rs.GetInt32(0);					//Set _seqNum to the first result 
            // The Status column stores 0 for active, so the converted flag is inverted; with
            // fallback true, an unconvertible value yields inactive.
            _active = !Utilities.ConvertType<bool>(rs.GetByte(1), true);				//Set _active to the second result 
            _value = rs.GetString(2);					//Set _value to the third result 
        }

        [JsonProperty]
        public int SeqNUm => _seqNum;

        [JsonProperty]
        public bool Active => _active;

        [JsonProperty]
        public string Value => _value;

        public override string ToString()
        {
            return _value;
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is AlertType && ((AlertType)obj).SeqNUm == this._seqNum;
        }

        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }

        /// <summary>
        /// Get a list of all alert types sorted by the value
        /// </summary>
        /// <param name="activeOnly">True if only active alert types should be included, false otherwise</param>
        /// <returns>A list of alert types</returns>
        public static List<AlertType> List(bool activeOnly)
        {
            List<AlertType> list = new List<AlertType>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [TypeID],[Status],[ApptType] FROM [dbo].[CMALRTYP] WITH(NOLOCK)";

                    if (activeOnly)
                        command.CommandText += " WHERE [Status]=0 ";

                    command.CommandText += " ORDER BY [AlertType] ASC";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new AlertType(reader));
                        }
                    }
                }
            }
            catch (Exception)
            {
                list = new List<AlertType>();
            }

            return list;
        }
    }
}
