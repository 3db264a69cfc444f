/*
 * Loads appointment location names from CMLocs as read-only id and name pairs, sorted by name.
 * Equality and hashing use the id alone. Any error while loading produces an empty list.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Core.Api.CMM {
    /// <summary>
    /// Appointment Location Model CMLocs
    /// </summary>
    public class Location {
        private int _seqNum;
        private string _name;

        [JsonConstructor]
        private Location() {
            _seqNum = 0; // CMLocs.LocationId
            _name = ""; // CMLocs.Location
        }
        /// <summary>
        /// Reads by position, matching the column order of the SELECT in List.
        /// </summary>
        private Location(SqlDataReader rs) : this() {
            _seqNum = rs.GetInt32(0);
            _name = rs.GetString(1);
        }

        [JsonProperty]
        public int SeqNum { get { return _seqNum; } }
        [JsonProperty]
        public string Name { get { return _name; } }

        public override string ToString() {
            return _name;
        }
        public override bool Equals(object obj) {
            // Two locations are equal when their ids match, whatever their names.
            return (obj != null) && (obj is Location) && ((Location)obj).SeqNum == _seqNum;
        }
        public override int GetHashCode() {
            return _seqNum.GetHashCode();
        }

        /// <summary>
        /// Get a list of locations. NOTE: If none are found it will 
        /// return an empty list!
        /// </summary>
        /// <returns>List of Location Objects</returns>
        public static List<Location> List() {
            List<Location> ret = new List<Location>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // There is no filter, so every location row is returned in ascending name
                    // order.
                    cmd.CommandText = "SELECT [LocationID],[Location] FROM [dbo].[CMLocs] WITH(NOLOCK) ORDER BY [Location] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret.Add(new Location(rs));
                        }
                    }
                }
            } catch (Exception) {
                // Swallows the error and returns an empty list, so a failed load looks the same as
                // having no locations.
                ret = new List<Location>();
            }
            return ret;
        }
    }
}
