namespace Zenlavo.Core.Api.SchedulePro.InstallerPro
{
	using Database;
	using JsonModel.Converters;
	using Model.Common;
	using Model.Composite;
	using Model.Flags;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using Utility;
	using Work = Zenlavo.Core.Api.SchedulePro.InstallerPro.WorkTime;

	/// <summary>
	/// One job as a crew sees it: the job header, its order's customer, the crew's lines, the notes
	/// read from the place InstallerNotes names and, for a given day, the crew's hours. It also
	/// posts the crew's clock-in, lunch, break and clock-out times, keeping the crew's open state
	/// in XCREW ([JobId],[JobStatus]) in step with the open XJOBTIME periods.
	/// </summary>
	[JsonObject]
	public class ScheduledJob
	{
		#region fields

		private int _jobId;
		private string _crewname;
		private int _invoiceSeqNum;
		private List<ScheduledJobLine> _lines;

		#endregion

		#region constructor

		[JsonConstructor]
		private ScheduledJob()
		{
			_crewname = "";
			_lines = new List<ScheduledJobLine>();
		}

		public ScheduledJob(string crewname, SqlDataReader result, InstallerNotes installerNotes, bool includeTempLines, Order order)
			: this(crewname, null, result, installerNotes, includeTempLines, order)
		{ }

		/// <summary>
		/// Reads one row of ScheduledJobList's lookup query (its column order). A null date loads
		/// the crew's lines of every day and no hours; a null crew loads every crew's lines. The
		/// order is loaded here when none is given.
		/// </summary>
		public ScheduledJob(string crewname, Zenlavo.Model.Types.Date date, SqlDataReader result, InstallerNotes installerNotes, bool includeTempLines, Order order) : this()
		{
			_jobId = result.GetInt32(0);
			JobName = result.GetString(1).Trim();
			InvoiceNumber = result.GetString(2).Trim();
			Address1 = Utilities.EvalStringIgnoreTab(result.GetString(3));
			Address2 = Utilities.EvalStringIgnoreTab(result.GetString(4));
			City = Utilities.EvalStringIgnoreTab(result.GetString(5));
			State = Utilities.EvalStringIgnoreTab(result.GetString(6));
			Zip = Utilities.EvalStringIgnoreTab(result.GetString(7));
			Telephone1 = Utilities.EvalStringIgnoreTab(result.GetString(8));
			Telephone2 = Utilities.EvalStringIgnoreTab(result.GetString(9));
			ScheduledStartDate = Zenlavo.Model.Types.Date.DateFromString(result.GetString(10));
			ScheduledCompleteDate = Zenlavo.Model.Types.Date.DateFromString(result.GetString(11));
			TimeSlot = Utilities.EvalStringIgnoreTab(result.GetString(12));
			StartTimeSlot = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(result.GetString(13), false);
			EndTimeSlot = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(result.GetString(14), false);
			Store = result.GetInt32(15);
			CustomerName = result.GetString(16).Trim();
			InvoiceDate = Zenlavo.Model.Types.Date.DateFromString(result.GetString(17));
			PONumber = result.GetString(18).Trim();
			Salesman1 = result.GetString(19).Trim();
			JobStatus = Utilities.EvalStringIgnoreTab(result.GetString(20));
			Declined = Utilities.ConvertType(result.GetByte(21), false);
			PrimaryCrewname = Utilities.EvalStringIgnoreTab(result.GetString(22));
			FollowUpEmployee = Utilities.EvalStringIgnoreTab(result.GetString(23));
			Track1Description = Utilities.EvalStringIgnoreTab(result.GetString(24, ""));
			Track2Description = Utilities.EvalStringIgnoreTab(result.GetString(25, ""));
			Cancelled = Utilities.ConvertType(result.GetByte(26), false);
			_crewname = crewname ?? PrimaryCrewname;

			if (order == null)
			{
				order = Order.Get(OrderTypeFlag.Order, InvoiceNumber, true, true);
			}
			_invoiceSeqNum = order != null ? order.SeqNum : InvSeqNumForJobId(_jobId);
			_lines = ScheduledJobLine.GetJobLines(_jobId, order, date, crewname, includeTempLines);
			foreach (var line in _lines)
			{
				TotalLabor += line.Labor;
			}

			WorkOrderNotes = "";
			WorkTicketNotes = "";
			if (installerNotes != InstallerNotes.WorkTicket)
			{
				WorkOrderNotes = CommentsBuffer.GetOrderWorkOrderCustomNote(_invoiceSeqNum, true);
			}
			if (installerNotes != InstallerNotes.WorkOrder)
			{
				WorkTicketNotes = CommentsBuffer.GetScheduleProNote(_jobId, true);
			}

			if (date != null && _crewname.Length > 0)
			{
				Hours = new Work.DayHours(_jobId, _crewname, date);
			}
		}

		#endregion

		#region properties

		[JsonProperty]
		public int JobId { get { return _jobId; } }

		[JsonProperty]
		public string Crewname { get { return _crewname; } }

		[JsonProperty]
		public string JobName { get; private set; }

		[JsonProperty]
		public string InvoiceNumber { get; private set; }

		[JsonProperty]
		public string Address1 { get; private set; }

		[JsonProperty]
		public string Address2 { get; private set; }

		[JsonProperty]
		public string City { get; private set; }

		[JsonProperty]
		public string State { get; private set; }

		[JsonProperty]
		public string Zip { get; private set; }

		[JsonProperty]
		public string Telephone1 { get; private set; }

		[JsonProperty]
		public string Telephone2 { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date ScheduledStartDate { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date ScheduledCompleteDate { get; private set; }

		[JsonProperty]
		public string TimeSlot { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Zenlavo.Model.Types.Time StartTimeSlot { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Zenlavo.Model.Types.Time EndTimeSlot { get; private set; }

		[JsonProperty]
		public int Store { get; private set; }

		[JsonProperty]
		public string CustomerName { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date InvoiceDate { get; private set; }

		[JsonProperty]
		public string PONumber { get; private set; }

		[JsonProperty]
		public string Salesman1 { get; private set; }

		[JsonProperty]
		public string JobStatus { get; private set; }

		[JsonProperty]
		public bool Declined { get; private set; }

		[JsonProperty]
		public bool Cancelled { get; private set; }

		[JsonProperty]
		public string PrimaryCrewname { get; private set; }

		[JsonProperty]
		public string FollowUpEmployee { get; private set; }

		[JsonProperty]
		public string Track1Description { get; private set; }

		[JsonProperty]
		public string Track2Description { get; private set; }

		[JsonProperty]
		public string WorkOrderNotes { get; private set; }

		[JsonProperty]
		public string WorkTicketNotes { get; private set; }

		[JsonProperty]
		public double TotalLabor { get; private set; }

		[JsonProperty]
		public List<ScheduledJobLine> Lines { get { return _lines; } }

		[JsonProperty]
		public Work.DayHours Hours { get; private set; }

		#endregion

		#region functions

		public override string ToString()
		{
			return JobName;
		}

		public override bool Equals(object obj)
		{
			return obj is ScheduledJob && ((ScheduledJob)obj).JobId == _jobId;
		}

		public override int GetHashCode()
		{
			return _jobId.GetHashCode();
		}

		/// <summary>
		/// Posts one step of the crew's day on this job at the given moment and returns the period
		/// it opened or closed: WorkDay clocks in (the crew must be off), Lunch and Break start a
		/// pause of the open work day, OffLunch and OffBreak end it, Off clocks out. A step that does
		/// not follow from the crew's open state, or fails, returns null and changes nothing.
		/// </summary>
		public Work.Hours PostTime(Work.JobTimeType jobstatus, Zenlavo.Model.Types.Date date, Zenlavo.Model.Types.Time time)
		{
			using (var cmd = DbLogon.SqlCommand)
			{
				int crewJobId;
				var crewStatus = GetCrewState(cmd, out crewJobId);
				bool onThisJob = crewJobId == _jobId;
				Work.Hours hours = null;
				var newStatus = jobstatus;

				DbLogon.BeginTransation(cmd);
				try
				{
					switch (jobstatus)
					{
						case Work.JobTimeType.WorkDay:
							if (crewStatus == Work.JobTimeType.Off)
							{
								hours = Work.Hours.Insert(cmd, _crewname, _jobId, jobstatus, date, time, null, null, 0);
							}
							break;
						case Work.JobTimeType.Lunch:
						case Work.JobTimeType.Break:
							var workDay = onThisJob && crewStatus == Work.JobTimeType.WorkDay ? Work.Hours.GetOpen(cmd, _crewname, _jobId, Work.JobTimeType.WorkDay) : null;
							if (workDay != null)
							{
								hours = Work.Hours.Insert(cmd, _crewname, _jobId, jobstatus, date, time, null, null, workDay.SeqNum);
							}
							break;
						case Work.JobTimeType.OffLunch:
						case Work.JobTimeType.OffBreak:
							var pause = jobstatus == Work.JobTimeType.OffLunch ? Work.JobTimeType.Lunch : Work.JobTimeType.Break;
							hours = onThisJob && crewStatus == pause ? Close(cmd, pause, date, time) : null;
							newStatus = Work.JobTimeType.WorkDay;
							break;
						case Work.JobTimeType.Off:
							hours = onThisJob && crewStatus == Work.JobTimeType.WorkDay ? Close(cmd, Work.JobTimeType.WorkDay, date, time) : null;
							break;
					}
					if (hours != null && SetCrewState(cmd, newStatus))
					{
						DbLogon.Commit(cmd);
						return hours;
					}
				}
				catch (Exception)
				{
					DbLogon.RollBack(cmd);
					throw;
				}
				DbLogon.RollBack(cmd);
				return null;
			}
		}

		/// <summary>
		/// Clocks out a work day left open on an earlier day, ending it on its own date at worktime.
		/// Returns the closed period, or null when the crew has no open work day on this job.
		/// </summary>
		public List<Work.Hours> PostReconciledTime(Zenlavo.Model.Types.Time worktime)
		{
			return Reconcile(Work.JobTimeType.WorkDay, null, worktime);
		}

		/// <summary>
		/// Ends a lunch (ReconcileLunch) or break (ReconcileBreak) left open on an earlier day at
		/// offtime and then its work day at worktime, both on the open period's date. Returns the two
		/// closed periods, or null.
		/// </summary>
		public List<Work.Hours> PostReconciledTime(Work.JobTimeType jobstatus, Zenlavo.Model.Types.Time offtime, Zenlavo.Model.Types.Time worktime)
		{
			return Reconcile(jobstatus == Work.JobTimeType.ReconcileLunch ? Work.JobTimeType.Lunch : Work.JobTimeType.Break, offtime, worktime);
		}

		private List<Work.Hours> Reconcile(Work.JobTimeType openStatus, Zenlavo.Model.Types.Time offtime, Zenlavo.Model.Types.Time worktime)
		{
			using (var cmd = DbLogon.SqlCommand)
			{
				int crewJobId;
				if (GetCrewState(cmd, out crewJobId) != openStatus || crewJobId != _jobId)
				{
					return null;
				}
				var closed = new List<Work.Hours>();
				DbLogon.BeginTransation(cmd);
				try
				{
					if (openStatus != Work.JobTimeType.WorkDay)
					{
						var pause = Work.Hours.GetOpen(cmd, _crewname, _jobId, openStatus);
						pause = pause != null ? Work.Hours.Close(cmd, pause, pause.StartDate, offtime) : null;
						if (pause != null)
						{
							closed.Add(pause);
						}
					}
					var workDay = Work.Hours.GetOpen(cmd, _crewname, _jobId, Work.JobTimeType.WorkDay);
					workDay = workDay != null ? Work.Hours.Close(cmd, workDay, workDay.StartDate, worktime) : null;
					if (workDay != null && closed.Count == (openStatus == Work.JobTimeType.WorkDay ? 0 : 1) && SetCrewState(cmd, Work.JobTimeType.Off))
					{
						closed.Add(workDay);
						DbLogon.Commit(cmd);
						return closed;
					}
				}
				catch (Exception)
				{
					DbLogon.RollBack(cmd);
					throw;
				}
				DbLogon.RollBack(cmd);
				return null;
			}
		}

		private Work.Hours Close(SqlCommand cmd, Work.JobTimeType status, Zenlavo.Model.Types.Date date, Zenlavo.Model.Types.Time time)
		{
			var open = Work.Hours.GetOpen(cmd, _crewname, _jobId, status);
			return open != null ? Work.Hours.Close(cmd, open, date, time) : null;
		}

		/// <summary>
		/// The crew's open state from XCREW; Off when the crew has none.
		/// </summary>
		private Work.JobTimeType GetCrewState(SqlCommand cmd, out int jobId)
		{
			jobId = 0;
			cmd.Parameters.Clear();
			cmd.CommandText = "SELECT [JobId],[JobStatus] FROM [dbo].[XCREW] WITH(NOLOCK) WHERE [CrewName]=@CrewName";
			cmd.Parameters.AddWithValue("@CrewName", _crewname);
			using (var result = cmd.ExecuteReader())
			{
				if (result.Read())
				{
					jobId = result.GetInt32(0);
					return Utilities.IntToEnum(result.GetInt32(1), Work.JobTimeType.Off);
				}
			}
			return Work.JobTimeType.Off;
		}

		/// <summary>
		/// Off clears the crew's job; any other state holds this job.
		/// </summary>
		private bool SetCrewState(SqlCommand cmd, Work.JobTimeType status)
		{
			cmd.Parameters.Clear();
			cmd.CommandText = "UPDATE [dbo].[XCREW] SET [JobId]=@JobId,[JobStatus]=@JobStatus WHERE [CrewName]=@CrewName";
			cmd.Parameters.AddWithValue("@JobId", status == Work.JobTimeType.Off ? 0 : _jobId);
			cmd.Parameters.AddWithValue("@JobStatus", (int)status);
			cmd.Parameters.AddWithValue("@CrewName", _crewname);
			return SqlHelper.ExecuteUpdate(cmd, 1);
		}

		/// <summary>
		/// The SeqNum of the order (Header) the job belongs to, or 0.
		/// </summary>
		public static int InvSeqNumForJobId(int jobId)
		{
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT E.[SeqNum] FROM [dbo].[XJOBHDR] H WITH(NOLOCK) JOIN [dbo].[Header] E WITH(NOLOCK) ON H.[Inv_Num]=E.[Inv_Num] WHERE H.[JobID]=@JobId AND E.[Inv_Type]=' '";
				cmd.Parameters.AddWithValue("@JobId", jobId);
				return SqlHelper.ExecuteScalar(cmd, 0);
			}
		}

		/// <summary>
		/// The crew declines the job: its lines of the job, and the job itself when the crew is the
		/// job's crew, are marked declined. False when the crew has no line on the job.
		/// </summary>
		public static bool DeclineJob(string jobId, string crewname)
		{
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "UPDATE [dbo].[XJOBDTL] SET [IPM_isDeclined]=1 WHERE [JobID]=@JobId AND [CrewName]=@CrewName";
				cmd.Parameters.AddWithValue("@JobId", Utilities.ConvertType(jobId, 0));
				cmd.Parameters.AddWithValue("@CrewName", crewname);
				if (SqlHelper.ExecuteNonQueryWithErrorReporting(cmd).RowCount == 0)
				{
					return false;
				}
				cmd.CommandText = "UPDATE [dbo].[XJOBHDR] SET [IPM_IsDeclined]=1 WHERE [JobID]=@JobId AND [CrewName]=@CrewName";
				return SqlHelper.ExecuteNonQuery(cmd);
			}
		}

		#endregion
	}
}
