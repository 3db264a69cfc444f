/*
 * Loads the XTRACK2 lookup rows as description/status pairs for listing and JSON serialization.
 * List reads every row ordered by description and returns an empty list if anything throws.
 * Instances compare and hash by description alone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using Zenlavo.Database;
using System.ComponentModel;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Newtonsoft.Json;

namespace Zenlavo.Core.Api.SchedulePro
{
    [JsonObject]
    public class XTrack2
    {
        /// <summary>
        /// Newtonsoft.Json uses this private parameterless constructor when deserializing; the
        /// reader constructor also chains to it for its defaults.
        /// </summary>
        [JsonConstructor]
        private XTrack2()
        {
            _description = "";
            _status = 0;
        }
        /// <summary>
        /// Expects column 0 as a string, which is trimmed, and column 1 as a byte read with
        /// GetByte.
        /// </summary>
        private XTrack2(SqlDataReader rs)
            :this()
        {
            
            _description = rs.GetString(0).Trim();
            _status = rs.GetByte(1);
        }
        
        [JsonProperty]
        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private String _description;

        [JsonProperty]
        public Byte Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private Byte _status;


        public static List<XTrack2> List()
        {

            List<XTrack2> result = new List<XTrack2>();

            // Any exception, including one midway through reading, discards rows already read and
            // yields an empty list.
            try
            {
                using (SqlCommand cm = DbLogon.SqlCommand)
                {


                    cm.CommandText = "SELECT [Description],[Status] FROM [dbo].[XTRACK2] WITH(NOLOCK) ORDER BY [Description] ASC";

                    using (SqlDataReader rs = cm.ExecuteReader())
                    {
                        while (rs.Read())
                            result.Add(new XTrack2(rs));
                    }
                }
            }
            catch (Exception)
            {
                result = new List<XTrack2>();
            }
            return result;

        }





        public override string ToString()
        {
            return _description;
        }
        /// <summary>
        /// Two instances are equal when their descriptions match, whatever their status;
        /// GetHashCode uses the same description, so equal items hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is XTrack2))
            {
                return false;
            }
            else
            {
                return ((_description == ((XTrack2)(obj)).Description));
            }
        }
        public override int GetHashCode()
        {
            return _description.GetHashCode();
        }
    }
}
