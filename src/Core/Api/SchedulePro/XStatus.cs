/*
 * Models a row of the XSTATUS table and provides static queries that read status rows and read or
 * set the status stored on a job header. List loads every status ordered by StatusOrder.
 * GetScheduleProStatus resolves an invoice's job to a status text. The two SetJobStatus overloads
 * write a status id into XJOBHDR.JobCompleted; the text overload first looks up the id. Equality
 * and hashing use StatusId alone.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Types;


namespace Zenlavo.Core.Api.SchedulePro {

	/// <summary>
	/// XSTATUS
	/// </summary>
	[JsonObject]
	public class XStatus {

		#region Members

		private byte _statusId;
		private string _status;
		private int _Mp2Status;
		private bool _Mp2Edit;
		private bool _ZenlavoEdit;
		private bool _Mp2DoneSig;
		private bool _Mp2DoneNoSig;
		private byte _order;
		private bool _Mp2Accepted;
		private bool _Mp2Declined;

		#endregion

		[JsonConstructor]
		private XStatus() {

			_statusId = 0;
			_status = "";
			_Mp2Status = 0;
			_Mp2Edit = false;
			_ZenlavoEdit = false;
			_Mp2DoneSig = false;
			_Mp2DoneNoSig = false;
			_order = 0;
			_Mp2Accepted = false;
			_Mp2Declined = false;

		}

		/// <summary>
		/// Reads columns by ordinal, in the order of the SELECT in List.
		/// </summary>
		private XStatus(SqlDataReader rs) : this() {

			_statusId = rs.GetByte(0);
			_status = rs.GetString(1).Trim();
			_Mp2Status = rs.GetInt32(2);
			_Mp2Edit = rs.GetBoolean(3);
			_ZenlavoEdit = rs.GetBoolean(4);
			_Mp2DoneSig = rs.GetBoolean(5);
			_Mp2DoneNoSig = rs.GetBoolean(6);
			_order = rs.GetByte(7);
			_Mp2Accepted = rs.GetBoolean(8);
			_Mp2Declined = rs.GetBoolean(9);

		}

		#region Properties

		[JsonProperty]
		public byte StatusId {
			get { return _statusId; }
			set { _statusId = value; }
		}

		[JsonProperty]
		public string Status {
			get { return _status; }
			set { _status = value; }
		}

		[JsonProperty]
		public int Mp2Status {
			get { return _Mp2Status; }
			set { _Mp2Status = value; }
		}

		[JsonProperty]
		public bool Mp2Edit {
			get { return _Mp2Edit; }
			set { _Mp2Edit = value; }
		}

		[JsonProperty]
		public bool ZenlavoEdit {
			get { return _ZenlavoEdit; }
			set { _ZenlavoEdit = value; }
		}

		[JsonProperty]
		public bool Mp2DoneSig {
			get { return _Mp2DoneSig; }
			set { _Mp2DoneSig = value; }
		}

		[JsonProperty]
		public bool Mp2DoneNoSig {
			get { return _Mp2DoneNoSig; }
			set { _Mp2DoneNoSig = value; }
		}

		[JsonProperty]
		public byte Order {
			get { return _order; }
			set { _order = value; }
		}

		[JsonProperty]
		public bool Mp2Accepted {
			get { return _Mp2Accepted; }
			set { _Mp2Accepted = value; }
		}

		[JsonProperty]
		public bool Mp2Declined {
			get { return _Mp2Declined; }
			set { _Mp2Declined = value; }
		}

		#endregion

		public override string ToString() {
			return _status;
		}

		public override bool Equals(object obj) {
			return obj != null && obj is XStatus && ((XStatus)obj).StatusId == _statusId;
		}

		public override int GetHashCode() {
			return _statusId.GetHashCode();
		}

		#region Static Methods

		/// <summary>
		/// On any error, returns an empty list instead of a partial one.
		/// </summary>
		public static List<XStatus> List() {

			List<XStatus> list = new List<XStatus>();

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {

					cmd.CommandText = @"SELECT [StatusID],[Status],[MP2Status],[Mp2Edit],[ZENLAVOEdit],[Mp2DoneSig],[Mp2DoneNoSig],[StatusOrder],[MP2Accepted],[MP2Declined] FROM [dbo].[XSTATUS] WITH(NOLOCK) ORDER BY [StatusOrder] ASC";

					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							list.Add(new XStatus(rs));
						}
					}

				}
			} catch (Exception ex) {
				list = new List<XStatus>();
			}

			return list;

		}

		/// <summary>
		/// Picks the earliest job for the invoice scheduled today or later. If there is none, it
		/// falls back to the latest-scheduled job overall and maps that job's JobCompleted byte to
		/// its XSTATUS text. Returns "No Status" in these cases: the input is null, empty or "CG
		/// Inv**"; no job is found; the job's SchTimeID is 0; or no status row matches. It has no
		/// try/catch, so database errors reach the caller.
		/// </summary>
		public static string GetScheduleProStatus(string invNum) {

			string result = "No Status";

			if (invNum != null && invNum.Length > 0 && invNum != "CG Inv**") {

				byte timeSlot = 0;
				byte status = 0;
				Date today = Date.Now;

				using (SqlCommand cmd = DbLogon.SqlCommand) {

					cmd.CommandText = "SELECT TOP 1 [SchTimeID],[JobCompleted],[SchStartDate] FROM [dbo].[XJobHdr] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum AND SchStartDate>=@StartDate ORDER BY [SchStartDate]";
					SqlHelper.AddWithValue(cmd, "@InvNum", invNum);
					SqlHelper.AddWithValue(cmd, "@StartDate", today.ToString());

					using (SqlDataReader rs = cmd.ExecuteReader()) {

						if (rs.Read()) {

							// The row's date is checked again in code with Date's >= operator; the
							// slot and status are kept only if it passes.
							Date schDate = new Date(rs.GetString(2));

							if (schDate >= today) {
								timeSlot = rs.GetByte(0);
								status = rs.GetByte(1);
							}

						}

					}

					// A SchTimeID of 0 also means "nothing found", so an upcoming job whose slot
					// is 0 still falls through to the latest-job query.
					if (timeSlot == 0) {

						// Parameters are cleared so the reused command carries only the parameters
						// its new text uses.
						cmd.Parameters.Clear();

						cmd.CommandText = "SELECT TOP 1 [SchTimeID],[JobCompleted],[SchStartDate] FROM [dbo].[XJobHdr] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum ORDER BY [SchStartDate] DESC";
						SqlHelper.AddWithValue(cmd, "@InvNum", invNum);

						using (SqlDataReader rs = cmd.ExecuteReader()) {

							if (rs.Read()) {
								timeSlot = rs.GetByte(0);
								status = rs.GetByte(1);
							}

						}

					}

					// Even when a job was found, a slot of 0 leaves the result as "No Status".
					if (timeSlot != 0) {

						cmd.Parameters.Clear();
						cmd.CommandText = "SELECT [Status] FROM [dbo].[XSTATUS] WHERE [StatusID]=@StatusId";
						SqlHelper.AddWithValue(cmd, "@StatusId", status);

						object temp = cmd.ExecuteScalar();

						// ExecuteScalar returns null when no row matches, which leaves the default
						// text.
						if (temp != null) {
							result = temp.ToString();
						}

					}

				}

			}

			return result;

		}

		/// <summary>
		/// Resolves the status text to its StatusID through SqlHelper.ExecuteScalar, passing 0 as
		/// its second argument, then hands off to the byte overload. An exception in either step
		/// returns false.
		/// </summary>
		public static bool SetJobStatus(int jobId, string jobStatus) {

			bool success = false;

			try {

				using (SqlCommand cmd = DbLogon.SqlCommand) {

					cmd.CommandText = @"SELECT [StatusID] FROM [dbo].[XSTATUS] WITH(NOLOCK) WHERE [Status]=@Status";

					SqlHelper.AddWithValue(cmd, "@Status", jobStatus);

					byte status = SqlHelper.ExecuteScalar<byte>(cmd, 0);

					success = SetJobStatus(jobId, status);

				}

			} catch (Exception ex) {
				success = false;
			}

			return success;

		}

		/// <summary>
		/// Writes the status id into XJOBHDR.JobCompleted, the column GetScheduleProStatus reads
		/// back. Returns what SqlHelper.ExecuteUpdate reports, or false on an exception.
		/// </summary>
		public static bool SetJobStatus(int jobId, byte jobStatus) {

			bool success = false;

			try {

				using (SqlCommand cmd = DbLogon.SqlCommand) {

					cmd.CommandText = "UPDATE [dbo].[XJOBHDR] SET [JobCompleted]=@Status WHERE [JobID]=@JobId";

					SqlHelper.AddWithValue(cmd, "@Status", jobStatus);
					SqlHelper.AddWithValue(cmd, "@JobId", jobId);

					success = SqlHelper.ExecuteUpdate(cmd);

				}

			} catch (Exception ex) {
				success = false;
			}

			return success;

		}

		#endregion

	}

}
