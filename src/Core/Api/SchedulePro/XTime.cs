/*
 * Models a time slot row from the XTime table, with read-only properties serialized to JSON. List
 * returns every slot or, with activeOnly, only those whose StartTime is not empty; both results
 * are ordered by the StartTime column. GetTimeSlot and GetTimeSlotName look up one slot by id.
 * Equality and hashing use the id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.JsonModel.Converters;


namespace Zenlavo.Core.Api.SchedulePro {

	/// <summary>
	/// XTIME
	/// </summary>
	[JsonObject]
	public class XTime {

		#region Members

		private byte _id;
		private string _name;
		private Time _startTime;
		private Time _endTime;
		private string _unused;

		#endregion

		[JsonConstructor]
		private XTime() {

			_id = 0;
			_name = "";
			_startTime = null;
			_endTime = null;
			_unused = "";

		}

		/// <summary>
		/// Start or end text that is blank or only whitespace leaves that time null instead of
		/// being parsed.
		/// </summary>
		private XTime(byte id, string name, string startTime, string endTime, string unused) : this() {

			_id = id;
			_name = name;

			if(startTime.Trim().Length > 0) {
				_startTime = new Time(startTime, false);
			}

			if(endTime.Trim().Length > 0) {
				_endTime = new Time(endTime, false);
			}

			_unused = unused;

		}

		#region Properties

		[JsonProperty]
		public byte Id {
			get { return _id; }
		}

		[JsonProperty]
		public string Name {
			get { return _name; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time StartTime {
			get { return _startTime; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time EndTime {
			get { return _endTime; }
		}

		[JsonProperty]
		public string Unused {
			get { return _unused; }
		}

		#endregion

		public override string ToString() {
			return _name;
		}

		public override bool Equals(object obj) {
			return obj != null && obj is XTime && ((XTime)obj).Id == _id;
		}

		public override int GetHashCode() {
			// The byte id widens to int, so slot 7 hashes to 7.
			return _id;
		}

		#region Static Methods

		/// <summary>
		/// Ordered by the StartTime column as stored, not by the parsed Time values. Unlike
		/// GetTimeSlot, this method has no try/catch, so errors reach the caller.
		/// </summary>
		public static List<XTime> List(bool activeOnly) {

			List<XTime> list = new List<XTime>();

			using (SqlCommand cmd = DbLogon.SqlCommand) {

				if(activeOnly) {
					cmd.CommandText = "SELECT [TimeID],[Slot],[StartTime],[EndTime],[Unused] FROM [dbo].[XTime] WITH(NOLOCK) WHERE [StartTime] <> '' ORDER BY [StartTime] ASC";
				} else {
					cmd.CommandText = "SELECT [TimeID],[Slot],[StartTime],[EndTime],[Unused] FROM [dbo].[XTime] WITH(NOLOCK) ORDER BY [StartTime] ASC";
				}

				using (SqlDataReader rs = cmd.ExecuteReader()) {

					while (rs.Read()) {
						list.Add(new XTime(rs.GetByte(0), rs.GetString(1), rs.GetString(2), rs.GetString(3), rs.GetString(4)));
					}

				}

			}

			return list;

		}

		/// <summary>
		/// Has no try/catch, so errors propagate; "" is passed to SqlHelper.ExecuteScalar as its
		/// second argument.
		/// </summary>
		public static string GetTimeSlotName(int timeSlotId) {

			string name = "";

			using (SqlCommand cmd = DbLogon.SqlCommand) {
				cmd.CommandText = "SELECT [Slot] FROM [dbo].[XTime] WITH(NOLOCK) WHERE [TimeID]=@TimeId";
				cmd.Parameters.AddWithValue("@TimeId", timeSlotId);
				name = SqlHelper.ExecuteScalar<string>(cmd, "");
			}

			return name;
		}

		/// <summary>
		/// Returns null both when no slot has that id and when the query or parsing throws.
		/// </summary>
		public static XTime GetTimeSlot(int timeSlotId) {

			XTime timeSlot = null;

			try {

				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = "SELECT [TimeID],[Slot],[StartTime],[EndTime],[Unused] FROM [dbo].[XTime] WITH(NOLOCK) WHERE [TimeID]=@TimeId";
					cmd.Parameters.AddWithValue("@TimeId", timeSlotId);

					using (SqlDataReader rs = cmd.ExecuteReader()) {

						if (rs.Read()) {
							timeSlot = new XTime(rs.GetByte(0), rs.GetString(1), rs.GetString(2), rs.GetString(3), rs.GetString(4));
						}

					}
				}

			} catch (Exception ex) {
				timeSlot = null;
			}

			return timeSlot;

		}

		#endregion

	}

}
