/*
 * Models a row of XTRACK1, a description paired with a status byte. List loads every row sorted by
 * description and returns an empty list if the query fails. Equality and hashing use the
 * description alone, so two rows with the same description but different statuses compare equal.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;

namespace Zenlavo.Core.Api.SchedulePro {

	/// <summary>
	/// XTRACK1
	/// </summary>
	[JsonObject]
	public class XTrack1 {

		#region Members

		private string _description;
		private byte _status;

		#endregion

		[JsonConstructor]
		private XTrack1() {

			_description = "";
			_status = 0;

		}

		private XTrack1(SqlDataReader rs) : this() {

			// The description is trimmed, so equality and hashing work on the trimmed text.
			_description = rs.GetString(0).Trim();
			_status = rs.GetByte(1);

		}

		#region Properties

		[JsonProperty]
		public string Description {
			get { return _description; }
			set { _description = value; }
		}

		[JsonProperty]
		public byte Status {
			get { return _status; }
			set { _status = value; }
		}

		#endregion

		#region Static Methods

		public static List<XTrack1> List() {

			List<XTrack1> list = new List<XTrack1>();

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {

					cmd.CommandText = @"SELECT [Description],[Status] FROM [dbo].[XTRACK1] WITH(NOLOCK) ORDER BY [Description] ASC";

					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							list.Add(new XTrack1(rs));
						}
					}

				}
			} catch (Exception ex) {
				list = new List<XTrack1>();
			}

			return list;

		}

		#endregion

		public override string ToString() {
			return _description;
		}

		public override bool Equals(object obj) {
			return obj != null && obj is XTrack1 && ((XTrack1)obj).Description == _description;
		}

		public override int GetHashCode() {
			// If Description was set to null through its setter, this call throws.
			return _description.GetHashCode();
		}

	}

}
