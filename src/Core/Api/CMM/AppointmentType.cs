/*
 * Loads the list of appointment types from CMAPPTYP as read-only objects, with no public setters.
 * List can restrict the result to active types and sorts by type name. The database status flag is
 * inverted into Active in the same way as Appointment's Status. Unlike the Appointment loaders,
 * any error here produces an empty list instead of an exception.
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
    /// CMM Appointment Type Model
    /// </summary>
    [JsonObject]
    public class AppointmentType {
        private int _seqNum;
        private bool _active;
        private string _value;

        [JsonConstructor]
        private AppointmentType() {
            _seqNum = 0; // CMAPPTYP.TypeId
            _active = false; // CMAPPTYP.Status
            _value = ""; // CMAPPTYP.ApptType
        }
        /// <summary>
        /// Reads by position, matching the column order of the SELECT in List.
        /// </summary>
        private AppointmentType(SqlDataReader rs) : this() {
            _seqNum = rs.GetInt32(0);
            // A stored 0 yields Active true, which matches the Status=0 filter used in List.
            _active = !rs.GetByte(1).ConvertType<bool>(true); // Inverse flag
            _value = rs.GetString(2);
        }

        [JsonProperty]
        public int SeqNum { get { return _seqNum; } }
        [JsonProperty]
        public bool Active { get { return _active; } }
        [JsonProperty]
        public string Value { get { return _value; } }

        public override string ToString() {
            return _value;
        }
        public override bool Equals(object obj) {
            // Two types are equal when their ids match, whatever their text.
            return (obj != null) && (obj is AppointmentType) && ((AppointmentType)obj).SeqNum == _seqNum;
        }
        public override int GetHashCode() {
            return _seqNum.GetHashCode();
        }

        /// <summary>
        /// Get a list of AppointmentTypes. NOTE: If none are found it will return an empty list!
        /// </summary>
        /// <param name="activeOnly">bool</param>
        /// <returns>List of AppointmentType Objects</returns>
        public static List<AppointmentType> List(bool activeOnly) {
            List<AppointmentType> ret = new List<AppointmentType>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = "SELECT [TypeID],[Status],[ApptType] FROM [dbo].[CMAPPTYP] WITH(NOLOCK)";
                    if (activeOnly) {
                        // Under the inverted flag, 0 selects the types whose Active is true.
                        cmd.CommandText += @" WHERE [Status]=0 ";
                    }
                    cmd.CommandText += " ORDER BY [ApptType] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret.Add(new AppointmentType(rs));
                        }
                    }
                }
            } catch (Exception) {
                // Swallows the error and returns an empty list, so callers cannot tell a failure
                // apart from a table with no types.
                ret = new List<AppointmentType>();
            }
            return ret;
        }
    }
}
