/*
 * Gathers the jobs one crew should see for a day, together with that crew's time-clock state. The
 * main constructor runs its queries in order on one command. It reads the crew's open job and
 * status from XCREW, then its accept flag. It then checks whether the open XJOBTIME record is from
 * an earlier day, and if so moves to that day and a reconcile status. Next it loads jobs through
 * BASE_LOOKUP_QUERY, and for a locked crew it finds the latest unposted time stamp. The static
 * helpers reuse BASE_LOOKUP_QUERY to return one job, a list per crew, or jobs grouped by invoice
 * across days.
 */
namespace Zenlavo.Core.Api.SchedulePro.InstallerPro
{
	using Database;
	using JsonModel.Converters;
	using Model;
	using Model.Composite;
	using Model.Flags;
	using Model.Query;
	using Model.Types;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;
	using Utility;
	using Work = Zenlavo.Core.Api.SchedulePro.InstallerPro.WorkTime;

	[JsonObject]
	public class ScheduledJobList
	{
		#region constants

		/// <summary>
		/// Shared SELECT that every lookup extends with a WHERE clause; the trailing space lets
		/// callers append "WHERE" directly. ScheduledJob is built from these reader rows, so the
		/// column order and aliases must stay in step with it.
		/// </summary>
		private static string BASE_LOOKUP_QUERY = "SELECT DISTINCT " +
			"D.[JobID],H.[JobName],H.[Inv_Num],H.[JobAddress],H.[JobAddress2],H.[JobCity],H.[JobState],H.[JobZip],H.[Telephone1]," +
			"H.[Telephone2],H.[SchStartDate],H.[SchCompDate],COALESCE(X.[Slot],'') AS [Slot],COALESCE(X.[StartTime],'') AS [StartTime]," +
			"COALESCE(X.[EndTime],'') AS [EndTime],COALESCE(E.[Store],32) AS [Store],COALESCE(E.[Cust_Name],'') AS [Cust_Name]," +
			"COALESCE(E.[Inv_Date],'') AS [Inv_Date],COALESCE(E.[LongPONum],'') AS [LongPONum], " +
			"COALESCE(E.[Salesman1],'') AS [Salesman1],COALESCE(XS.[Status],'') AS [JobStatus],COALESCE(H.[IPM_IsDeclined], CAST(0 AS tinyint)) AS [Declined]," +
			"COALESCE(H.[CrewName],'') AS [CrewName], COALESCE(H.[FollowUpEmployee],'') AS [FollowUpEmployee],[Track1Description],[Track2Description]," +
			"COALESCE(H.[Cancelled], CAST(0 AS tinyint)) AS [Cancelled]" +
			" FROM [dbo].[XJOBDTL]\tD WITH(NOLOCK)" +
			" LEFT OUTER JOIN [dbo].[XJOBHDR] H WITH(NOLOCK) ON D.JobID=H.JobID" +
			" LEFT OUTER JOIN [dbo].[Header] E WITH(NOLOCK) ON H.[Inv_Num]=E.[Inv_Num]" +
			" LEFT OUTER JOIN [dbo].[XTIME] X WITH(NOLOCK) ON X.[TimeID]=H.[SchTimeID]" +
			" LEFT OUTER JOIN [dbo].[XSTATUS] XS WITH(NOLOCK) ON XS.[StatusID]=H.[JobCompleted] ";

		#endregion

		#region fields

		private string _crewname;
		private InstallerNotes _installerNotes;
		private Zenlavo.Model.Types.Date _date;
		/// <summary>
		/// Keyed by JobId, so one job appears only once.
		/// </summary>
		private Dictionary<int, ScheduledJob> _jobs;
		private Work.JobTimeType _jobTimeStatus;
		private int _jobTimeId;
		/// <summary>
		/// These stay null unless the crew is Locked and has unposted XJOBTIME rows.
		/// </summary>
		private Zenlavo.Model.Types.Date _minValidDate;
		private Zenlavo.Model.Types.Time _minValidTime;
		private bool _canAcceptJob;

		#endregion

		#region constructor

		[JsonConstructor]
		private ScheduledJobList()
		{
			_crewname = "";
			_installerNotes = InstallerNotes.Both;
			_date = null;
			_jobs = new Dictionary<int, ScheduledJob>();
			_jobTimeId = 0;
			_jobTimeStatus = Work.JobTimeType.Off;
			_canAcceptJob = false;
		}

		/// <summary>
		/// Same as the main constructor with retrieveAllJobsForDay false.
		/// </summary>
		public ScheduledJobList(string crewname, Zenlavo.Model.Types.Date date, InstallerNotes installerNotes, bool includeTempLines) : this(crewname, date, installerNotes, false, includeTempLines)
		{ }

		/// <summary>
		/// Opens no transaction and catches nothing, so any database error propagates to the
		/// caller. Later steps depend on state set by earlier ones, so the order of the queries
		/// matters.
		/// </summary>
		public ScheduledJobList(string crewname, Zenlavo.Model.Types.Date date, InstallerNotes installerNotes, bool retrieveAllJobsForDay, bool includeTempLines) : this()
		{
			_crewname = crewname;
			_installerNotes = installerNotes;
			_date = date;

			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.Parameters.Clear();
				// Only the first row with a nonzero JobStatus is used. With no such row, the id
				// stays 0 and the status stays Off.
				cmd.CommandText = "SELECT [JobId],[JobStatus] FROM [dbo].[XCREW] WITH(NOLOCK) WHERE [CrewName]=@CrewName AND [JobStatus]!=0";
				cmd.Parameters.AddWithValue("@CrewName", _crewname);
				using (var result = cmd.ExecuteReader())
				{
					if (result.Read())
					{
						_jobTimeId = result.GetInt32(0);
						_jobTimeStatus = Utilities.IntToEnum<Work.JobTimeType>(result.GetInt32(1), Work.JobTimeType.Off);
					}
				}

				// @CrewName is still bound from the previous query because the parameters were not
				// cleared.
				cmd.CommandText = "SELECT [IPM_CanAccept] FROM [dbo].[XCREW] WITH(NOLOCK) WHERE [CrewName]=@CrewName;";
				using (var result = cmd.ExecuteReader())
				{
					if(result.Read())
					{
						// GetByte requires a non-null tinyint column. With no crew row,
						// _canAcceptJob stays false.
						_canAcceptJob = result.GetByte(0) != 0;
					}
				}

				if (_jobTimeStatus != Work.JobTimeType.Off)
				{	// If a time record is in an open state, check whether it was started today
					cmd.Parameters.Clear();
					cmd.CommandText = "SELECT [Date] FROM [dbo].[XJOBTIME] WITH(NOLOCK) WHERE [JobId]=@JobId AND [CrewName]=@CrewName AND [JobStatus]=@JobStatus AND [EndDate]='' AND [EndTime]='' ";
					cmd.Parameters.AddWithValue("@JobId", _jobTimeId);
					cmd.Parameters.AddWithValue("@CrewName", _crewname);
					cmd.Parameters.AddWithValue("@JobStatus", _jobTimeStatus);

					using (var result = cmd.ExecuteReader())
					{
						if (result.Read())
						{
							string timeDate = result.GetString(0);
							// The two dates are compared by their string forms.
							string todaysDate = new Zenlavo.Model.Types.Date(DateTime.Now).ToString();
							if (timeDate != todaysDate)
							{	// Use the date of the record and switch to the matching reconcile status
								// When the record's date is empty, _date keeps the value passed
								// in, but the status still switches to a reconcile value.
								if (timeDate != "")
								{
									_date = new Zenlavo.Model.Types.Date(timeDate);
								}
								if (_jobTimeStatus == Work.JobTimeType.Lunch)
								{
									_jobTimeStatus = Work.JobTimeType.ReconcileLunch;
								}
								else if (_jobTimeStatus == Work.JobTimeType.Break)
								{
									_jobTimeStatus = Work.JobTimeType.ReconcileBreak;
								}
								else
								{
									_jobTimeStatus = Work.JobTimeType.Reconcile;
								}
							}
						}
					}
				}

				// Retrieve Jobs
				cmd.Parameters.Clear();
				// In a reconcile state, only the job owning the open time record is loaded, unless
				// the caller asked for the whole day.
				if ((_jobTimeStatus == Work.JobTimeType.Reconcile || _jobTimeStatus == Work.JobTimeType.ReconcileBreak || _jobTimeStatus == Work.JobTimeType.ReconcileLunch)
					&& !retrieveAllJobsForDay)
				{
					cmd.CommandText = BASE_LOOKUP_QUERY + " WHERE D.[JobID]=@JobId AND D.[CrewName]=@CrewName";
					cmd.Parameters.AddWithValue("@JobId", _jobTimeId);
					cmd.Parameters.AddWithValue("@CrewName", crewname);
				}
				else
				{
					// Uses the date argument as passed, not _date, so a date moved by the
					// reconcile step above is not used here.
					cmd.CommandText = BASE_LOOKUP_QUERY+ " WHERE D.[ScheduledInstallDate]=@InstallDate AND D.[CrewName]=@CrewName AND D.[IPM_isDeclined] = 0";
					cmd.Parameters.AddWithValue("@InstallDate", date.ToString());
					cmd.Parameters.AddWithValue("@CrewName", crewname);
				}
				using (var result = cmd.ExecuteReader())
				{
					while (result.Read())
					{
						// When retrieveAllJobsForDay is true, ScheduledJob gets a null date
						// instead of _date.
						var job = new ScheduledJob(crewname, retrieveAllJobsForDay ? null : _date, result, installerNotes, includeTempLines, null);
						// Dictionary.Add throws if two rows share a JobId, and nothing here
						// catches that.
						_jobs.Add(job.JobId, job);
					}
				}

				// Locked info for this group
				_minValidDate = null;
				_minValidTime = null;
				// Locked reads _jobTimeId and _jobTimeStatus, so it must run after the status
				// lookup above.
				if (Locked)
				{
					cmd.Parameters.Clear();
					cmd.CommandText = "SELECT [Date],[Time],[EndDate],[EndTime] FROM [dbo].[XJOBTIME] WITH(NOLOCK) WHERE [JobID]=@JobId AND [CrewName]=@CrewName AND [Posted]=''";
					cmd.Parameters.AddWithValue("@JobId", _jobTimeId);
					cmd.Parameters.AddWithValue("@CrewName", crewname);

					using (var result = cmd.ExecuteReader())
					{
						while (result.Read())
						{
							CompareDate(result.GetString(0), result.GetString(1), result.GetString(2), result.GetString(3));
						}
					}
				}
			}
		}

		/// <summary>
		/// Despite the min names, this keeps the latest of all start and end stamps it is given.
		/// The first call takes the start stamp without checking for empty strings; later calls
		/// skip empty values. For example, rows (day 1 08:00, day 1 12:00) and (day 1 13:00, empty)
		/// end at day 1 13:00.
		/// </summary>
		private void CompareDate(string zenlavoDate1, string zenlavoTime1, string zenlavoDate2, string zenlavoTime2)
		{
			if (_minValidDate == null && _minValidTime == null)
			{
				_minValidDate = new Zenlavo.Model.Types.Date(zenlavoDate1);
				_minValidTime = new Zenlavo.Model.Types.Time(zenlavoTime1, false);
				return;
			}

			var min = Zenlavo.Model.Types.Date.ToDateTime(_minValidDate, _minValidTime);

			if (zenlavoDate1.Length > 0 && zenlavoTime1.Length > 0)
			{
				var cur = Zenlavo.Model.Types.Date.ToDateTime(new Zenlavo.Model.Types.Date(zenlavoDate1), new Zenlavo.Model.Types.Time(zenlavoTime1, false));
				if (cur.Ticks > min.Ticks)
				{
					_minValidDate = new Zenlavo.Model.Types.Date(zenlavoDate1);
					_minValidTime = new Zenlavo.Model.Types.Time(zenlavoTime1, false);
				}
			}
			min = Zenlavo.Model.Types.Date.ToDateTime(_minValidDate, _minValidTime);
			if (zenlavoDate2.Length > 0 && zenlavoTime2.Length > 0)
			{
				var cur = Zenlavo.Model.Types.Date.ToDateTime(new Zenlavo.Model.Types.Date(zenlavoDate2), new Zenlavo.Model.Types.Time(zenlavoTime2, false));
				if (cur.Ticks > min.Ticks)
				{
					_minValidDate = new Zenlavo.Model.Types.Date(zenlavoDate2);
					_minValidTime = new Zenlavo.Model.Types.Time(zenlavoTime2, false);
				}
			}
		}

		#endregion

		#region properties

		[JsonProperty]
		public string Crewname
		{
			get
			{
				return _crewname;
			}
		}

		[JsonProperty]
		public string InstallerNoteReadLocation
		{
			get
			{
				// Exposes the enum member's name as text.
				return _installerNotes.ToString();
			}
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Date
		{
			get
			{
				return _date;
			}
		}

		[JsonProperty]
		public Dictionary<int, ScheduledJob> Jobs
		{
			get
			{
				return _jobs;
			}
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), Work.JobTimeType.Off)]
		public Work.JobTimeType JobTimeType
		{
			get
			{
				return _jobTimeStatus;
			}
		}

		[JsonProperty]
		public int JobTimeId
		{
			get
			{
				return _jobTimeId;
			}
		}

		[JsonProperty]
		public bool Locked
		{
			get
			{
				// Locked requires both a nonzero time record id and a status other than Off; the
				// JSON constructor's defaults give false.
				return _jobTimeId != 0 &&_jobTimeStatus != Work.JobTimeType.Off;
			}
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date MinValidDate
		{
			get
			{
				return _minValidDate;
			}
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Zenlavo.Model.Types.Time MinValidTime
		{
			get
			{
				return _minValidTime;
			}
		}

		[JsonProperty]
		public bool CanAccept
		{
			get
			{
				return _canAcceptJob;
			}
		}

		#endregion

		#region functions

		public override string ToString()
		{
			// Throws if _date is null, as it is after the JSON constructor.
			return _crewname + " " + _date.ToShortDateString();
		}

		/// <summary>
		/// Reads only the first matching row and returns null when none matches. Database errors
		/// propagate to the caller.
		/// </summary>
		public static ScheduledJob GetJob(string crewName, int jobId, InstallerNotes installerNotes, bool includeTempLines)
		{
			ScheduledJob job = null;

			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_LOOKUP_QUERY + " WHERE D.[JobID]=@JobID AND D.[CrewName]=@CrewName";
				cmd.Parameters.AddWithValue("@CrewName", crewName);
				cmd.Parameters.AddWithValue("@JobID", jobId);
				using (var result = cmd.ExecuteReader())
				{
					if (result.Read())
					{
						job = new ScheduledJob(crewName, result, installerNotes, includeTempLines, null);
					}
				}
			}

			return job;
		}

		public static Dictionary<string, ScheduledJobList> GetAllJobs(Zenlavo.Model.Types.Date date, InstallerNotes installerNotes, bool includeTempLines)
		{
			return GetAllJobs(date, installerNotes, false, includeTempLines);
		}

		/// <summary>
		/// Builds one ScheduledJobList per crew, and each one runs its own sequence of queries. A
		/// duplicate CrewName makes Dictionary.Add throw.
		/// </summary>
		public static Dictionary<string, ScheduledJobList> GetAllJobs(Zenlavo.Model.Types.Date date, InstallerNotes installerNotes, bool retrieveAll, bool includeTempLines)
		{
			var allJobs = new Dictionary<string, ScheduledJobList>();
			var crews = XCrew.List(true);

			foreach (XCrew x in crews)
			{
				allJobs.Add(x.CrewName, new ScheduledJobList(x.CrewName, date, installerNotes, retrieveAll, includeTempLines));
			}

			return allJobs;
		}

		/// <summary>
		/// Runs in two phases. First it collects the distinct invoice numbers the crew works on the
		/// given date; then, for each invoice, it loads all of that crew's jobs on any day, ordered
		/// by scheduled start. The declined filter applies only when choosing invoices. Any
		/// exception yields an empty dictionary.
		/// </summary>
		public static Dictionary<string, List<ScheduledJob>> GetJobAcrossDays(string crewname, string followUpCrew, Zenlavo.Model.Types.Date date, bool inlcudeDeclinedJobs, InstallerNotes installerNotes, bool includeTempLines)
		{
			var jobsByInvNum = new Dictionary<string, List<ScheduledJob>>();

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT DISTINCT H.[Inv_Num]" +
									" FROM [dbo].[XJOBDTL]\tD WITH(NOLOCK)" +
									" LEFT OUTER JOIN[dbo].[XJOBHDR]\tH WITH(NOLOCK) ON D.JobID=H.JobID" +
									" WHERE D.[ScheduledInstallDate]=@Date AND D.[CrewName]=@Crew ";
					cmd.Parameters.AddWithValue("@Date", date.ToString());
					cmd.Parameters.AddWithValue("@Crew", crewname);

					// A null or empty followUpCrew skips this filter.
					if (followUpCrew != null && followUpCrew.Length > 0)
					{
						cmd.CommandText += "AND H.[FollowUpEmployee] LIKE @FollowUp ";
						cmd.Parameters.AddWithValue("@FollowUp", QueryParameters.FormatSearchString(followUpCrew));
					}
					if (!inlcudeDeclinedJobs)
					{
						cmd.CommandText += "AND D.[IPM_isDeclined]=0 ";
					}

					cmd.CommandText += "ORDER BY H.[Inv_Num] ASC";

					var invoiceNumbers = new List<string>();
					using (var result = cmd.ExecuteReader())
					{
						while (result.Read())
						{
							invoiceNumbers.Add(result.GetString(0).Trim());
						}
					}

					// Clearing the parameters drops @Date and @FollowUp; @Crew is then added again
					// for the per-invoice query.
					cmd.Parameters.Clear();
					cmd.CommandText = BASE_LOOKUP_QUERY + "WHERE H.[Inv_Num]=@InvNum AND D.[CrewName]=@Crew ORDER BY H.[SchStartDate] ASC";
					// One typed parameter is reused for every invoice, and only its value changes
					// inside the loop.
					cmd.Parameters.Add(new SqlParameter("@InvNum", SqlDbType.VarChar, 9));
					cmd.Parameters.AddWithValue("@Crew", crewname);

					foreach (string invNum in invoiceNumbers)
					{
						cmd.Parameters["@InvNum"].Value = invNum;

						using (var result = cmd.ExecuteReader())
						{
							while (result.Read())
							{
								// An invoice key is added only once a row is read, so invoices
								// with no job rows are left out.
								if (!jobsByInvNum.ContainsKey(invNum))
								{
									jobsByInvNum[invNum] = new List<ScheduledJob>();
								}
								jobsByInvNum[invNum].Add(new ScheduledJob(crewname, result, installerNotes, includeTempLines, null));
							}
						}
					}
				}
			}
			catch (Exception)
			{
				jobsByInvNum = new Dictionary<string, List<ScheduledJob>>();
			}

			return jobsByInvNum;
		}

		/// <summary>
		/// Returns every job row under one invoice, ordered by scheduled start; any exception
		/// yields an empty list.
		/// </summary>
		public static List<ScheduledJob> GetJobAcrossDays(string crewname, string invoiceNumber, bool inlcudeDeclinedJobs, InstallerNotes installerNotes, bool includeTempLines)
		{
			var jobs = new List<ScheduledJob>();

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_LOOKUP_QUERY + "WHERE H.[Inv_Num]=@InvNum ";
					cmd.Parameters.AddWithValue("@InvNum", invoiceNumber);
					// A null crewname drops this filter, which matches on the header's crew rather
					// than the detail's.
					if (crewname != null)
					{
						cmd.CommandText += " AND H.[CrewName]=@Crew ";
						cmd.Parameters.AddWithValue("@Crew", crewname);
					}
					cmd.CommandText += " ORDER BY H.[SchStartDate] ASC";

					// The order is loaded once and shared by every ScheduledJob built from this
					// reader.
					var order = Order.Get(OrderTypeFlag.Order, invoiceNumber, true, true);

					using (var result = cmd.ExecuteReader())
					{
						while (result.Read())
						{
							jobs.Add(new ScheduledJob(crewname, result, installerNotes, includeTempLines, order));
						}
					}
				}
			}
			catch (Exception)
			{
				jobs = new List<ScheduledJob>();
			}

			return jobs;
		}

		#endregion
	}
}
