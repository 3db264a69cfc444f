/*
 * Represents one line of a scheduled job, loaded from the XJOBDTL table joined to CustLine and
 * exposed as JSON. Get runs one query per job and builds a line from each row through the reader
 * constructor. That constructor also fetches the line's alerts through XBCOE.List and its note
 * through CommentsBuffer. Save writes back only the scheduled install date, then adds the note and
 * saves each alert. It does nothing for lines whose id is not positive. Equality and hashing use
 * the id alone.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.JsonModel.Converters;


namespace Zenlavo.Core.Api.SchedulePro {

	/// <summary>
	/// XJOBDTL
	/// </summary>
	[JsonObject]
	public class XJobLine {

		#region Members

		private int _id;
		private int _jobId;
		private string _depotName;
		private string _crewName;
		private string _invoiceNumber;
		private string _invoiceType;
		private int _lineNum;
		private string _materialType;
		private string _productCode;
		private string _style;
		private string _color;
		private string _units;
		private double _scheduledUnits;
		private Date _scheduledInstallDate;
		private double _actualUnits;
		private Date _actualInstallDate;
		private Time _scheduledStartTime;
		private Time _scheduledEndTime;
		private Time _actualStartTime;
		private Time _actualEndTime;
		private string _description;
		private bool _insRecCreated;
		private bool _deductCapacity;
		private int _mp2LineId;
		private double _providerRate;
		private double _percentComplete;
		private int _skillSeqNum;
		private int _providerRateSeqNum;
		private double _hours;
		private string _spLineStatus;
		private Date _releaseDate;
		private bool _ipmIsDeclined;
		private OrderLineStatus _status;
		/// <summary>
		/// Alerts matched to this line by invoice number and line number. It starts as an empty
		/// list so Save can iterate it.
		/// </summary>
		private List<XBCOE> _alerts;
		private string _note;

		#endregion

		/// <summary>
		/// Used by the JSON deserializer and chained by the reader constructor. Strings start
		/// empty, dates and times null, numbers zero, status None and alerts an empty list, so any
		/// field the JSON leaves out keeps these values.
		/// </summary>
		[JsonConstructor]
		private XJobLine() {

			_id = 0;
			_jobId = 0;
			_depotName = "";
			_crewName = "";
			_invoiceNumber = "";
			_invoiceType = "";
			_lineNum = 0;
			_materialType = "";
			_productCode = "";
			_style = "";
			_color = "";
			_units = "";
			_scheduledUnits = 0.0;
			_scheduledInstallDate = null;
			_actualUnits = 0.0;
			_actualInstallDate = null;
			_scheduledStartTime = null;
			_scheduledEndTime = null;
			_actualStartTime = null;
			_actualEndTime = null;
			_description = "";
			_insRecCreated = false;
			_deductCapacity = false;
			_mp2LineId = 0;
			_providerRate = 0.0;
			_percentComplete = 0.0;
			_skillSeqNum = 0;
			_providerRateSeqNum = 0;
			_hours = 0.0;
			_spLineStatus = "";
			_releaseDate = null;
			_ipmIsDeclined = false;
			_status = OrderLineStatus.None;
			_alerts = new List<XBCOE>();
			_note = "";

		}

		/// <summary>
		/// Reads one row by ordinal, in the exact column order of the SELECT in Get, so reordering
		/// that column list breaks these reads. The invoiceNumber argument, not the row's own
		/// Inv_Num, keys the alert lookup.
		/// </summary>
		private XJobLine(string invoiceNumber, SqlDataReader rs) : this() {

			_id = rs.GetInt32(0);
			_jobId = rs.GetInt32(1);
			// Text columns are trimmed. GetString throws on a database NULL, so each of these
			// columns must hold a value.
			_depotName = rs.GetString(2).Trim();
			_crewName = rs.GetString(3).Trim();
			_invoiceNumber = rs.GetString(4).Trim();
			_invoiceType = rs.GetString(5).Trim();
			_lineNum = rs.GetInt32(6);
			_materialType = rs.GetString(7).Trim();
			_productCode = rs.GetString(8).Trim();
			_style = rs.GetString(9).Trim();
			_color = rs.GetString(10).Trim();
			_units = rs.GetString(11).Trim();
			_scheduledUnits = rs.GetDouble(12);
			// Dates and times are stored as text and parsed here, by Date.DateFromString and
			// Time.TimeOrNullFromDatabase.
			_scheduledInstallDate = Date.DateFromString(rs.GetString(13));
			_actualUnits = rs.GetDouble(14);
			_actualInstallDate = Date.DateFromString(rs.GetString(15));
			_scheduledStartTime = Time.TimeOrNullFromDatabase(rs.GetString(16), false);
			_scheduledEndTime = Time.TimeOrNullFromDatabase(rs.GetString(17), false);
			_actualStartTime = Time.TimeOrNullFromDatabase(rs.GetString(18), false);
			_actualEndTime = Time.TimeOrNullFromDatabase(rs.GetString(19), false);
			_description = rs.GetString(20).Trim();
			// Byte flag columns are turned into bools through Utilities.ConvertType.
			_insRecCreated = Utilities.ConvertType<bool>(rs.GetByte(21), false);
			_deductCapacity = Utilities.ConvertType<bool>(rs.GetByte(22), false);
			_mp2LineId = rs.GetInt32(23);
			_providerRate = rs.GetDouble(24);
			_percentComplete = rs.GetDouble(25);
			_skillSeqNum = rs.GetInt32(26);
			_providerRateSeqNum = rs.GetInt32(27);
			_hours = rs.GetDouble(28);
			_spLineStatus = rs.GetString(29).Trim();
			_releaseDate = Date.DateFromString(rs.GetString(30));
			_ipmIsDeclined = Utilities.ConvertType<bool>(rs.GetByte(31), false);
			// This status comes from the joined CustLine row, not from XJOBDTL, and is mapped from
			// its trimmed text by StringToOrderLineStatus.
			_status = rs.GetString(32).Trim().StringToOrderLineStatus();
			// Each constructed line makes one XBCOE.List call and one CommentsBuffer call. A job
			// with 5 lines therefore makes 5 of each on top of the main query.
			_alerts = XBCOE.List(invoiceNumber, _lineNum);
			// Needs _id, just as the alert lookup needs _lineNum, so both calls must stay after
			// the column reads.
			_note = CommentsBuffer.GetScheduleProLineNote(_id, true);

		}

		#region Properties

		[JsonProperty]
		public int Id {
			get { return _id; }
			set { _id = value; }
		}

		[JsonProperty]
		public int JobId {
			get { return _jobId; }
			set { _jobId = value; }
		}

		[JsonProperty]
		public string DepotName {
			get { return _depotName; }
			set { _depotName = value; }
		}

		[JsonProperty]
		public string CrewName {
			get { return _crewName; }
			set { _crewName = value; }
		}

		[JsonProperty]
		public string InvoiceNumber {
			get { return _invoiceNumber; }
			set { _invoiceNumber = value; }
		}

		[JsonProperty]
		public string InvoiceType {
			get { return _invoiceType; }
			set { _invoiceType = value; }
		}

		[JsonProperty]
		public int LineNum {
			get { return _lineNum; }
			set { _lineNum = value; }
		}

		[JsonProperty]
		public string MaterialType {
			get { return _materialType; }
			set { _materialType = value; }
		}

		[JsonProperty]
		public string ProductCode {
			get { return _productCode; }
			set { _productCode = value; }
		}

		[JsonProperty]
		public string Style {
			get { return _style; }
			set { _style = value; }
		}

		[JsonProperty]
		public string Color {
			get { return _color; }
			set { _color = value; }
		}

		[JsonProperty]
		public string Units {
			get { return _units; }
			set { _units = value; }
		}

		[JsonProperty]
		public double ScheduledUnits {
			get { return _scheduledUnits; }
			set { _scheduledUnits = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ScheduledInstallDate {
			get { return _scheduledInstallDate; }
			set { _scheduledInstallDate = value; }
		}

		[JsonProperty]
		public double ActualUnits {
			get { return _actualUnits; }
			set { _actualUnits = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ActualInstallDate {
			get { return _actualInstallDate; }
			set { _actualInstallDate = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time ScheduledStartTime {
			get { return _scheduledStartTime; }
			set { _scheduledStartTime = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time ScheduledEndTime {
			get { return _scheduledEndTime; }
			set { _scheduledEndTime = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time ActualStartTime {
			get { return _actualStartTime; }
			set { _actualStartTime = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time ActulaEndTime {
			get { return _actualEndTime; }
			set { _actualEndTime = value; }
		}

		[JsonProperty]
		public string Description {
			get { return _description; }
			set { _description = value; }
		}

		[JsonProperty]
		public bool InsRecCreated {
			get { return _insRecCreated; }
			set { _insRecCreated = value; }
		}

		[JsonProperty]
		public bool DeductCapacity {
			get { return _deductCapacity; }
			set { _deductCapacity = value; }
		}

		[JsonProperty]
		public int MP2LineId {
			get { return _mp2LineId; }
			set { _mp2LineId = value; }
		}

		[JsonProperty]
		public double ProviderRate {
			get { return _providerRate; }
			set { _providerRate = value; }
		}

		[JsonProperty]
		public double PercentComplete {
			get { return _percentComplete; }
			set { _percentComplete = value; }
		}

		[JsonProperty]
		public int SkillSeqNum {
			get { return _skillSeqNum; }
			set { _skillSeqNum = value; }
		}

		[JsonProperty]
		public int ProviderRateSeqNum {
			get { return _providerRateSeqNum; }
			set { _providerRateSeqNum = value; }
		}

		[JsonProperty]
		public double Hours {
			get { return _hours; }
			set { _hours = value; }
		}

		[JsonProperty]
		public string SpLineStatus {
			get { return _spLineStatus; }
			set { _spLineStatus = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ReleaseDate {
			get { return _releaseDate; }
			set { _releaseDate = value; }
		}

		[JsonProperty]
		public bool IpmIsDeclined {
			get { return _ipmIsDeclined; }
			set { _ipmIsDeclined = value; }
		}

		/// <summary>
		/// ZenlavoEnumConverter is given OrderLineStatus.None as its constructor argument. The
		/// private setter can still be used by the deserializer because of [JsonProperty].
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.None)]
		public OrderLineStatus Status {
			get { return _status; }
			private set {
				try {
					_status = value;
				} catch (Exception ex) {
					_status = OrderLineStatus.None;
				}
			}
		}

		[JsonProperty]
		public List<XBCOE> Alerts {
			get { return _alerts; }
			set { _alerts = value; }
		}

		[JsonProperty]
		public string Note {
			get { return _note; }
			set { _note = value; }
		}

		#endregion

		/// <summary>
		/// Persists edits to an existing line. The date update, the note call (made only when a
		/// note is present) and each alert's Save are combined with &amp;=. One failed step makes
		/// the result false but does not stop the later steps. A line with id 0 or less writes
		/// nothing and returns true. An exception returns false, and steps already run stay in
		/// place.
		/// </summary>
		public bool Save() {

			bool success = true;

			try {
				if (_id > 0) {

					using (SqlCommand cmd = DbLogon.SqlCommand) {
						cmd.CommandText = "UPDATE [dbo].[XJOBDTL] SET [ScheduledInstallDate]=@Date WHERE [JobLineID]=@JobLineId";
						// A null date is written as an empty string rather than a database NULL;
						// otherwise the Date's ToString text is stored.
						cmd.Parameters.AddWithValue("@Date", (_scheduledInstallDate != null ? _scheduledInstallDate.ToString() : ""));
						cmd.Parameters.AddWithValue("@JobLineId", _id);
						success = SqlHelper.ExecuteUpdate(cmd);
					}

					// A null or empty note skips the call and leaves success unchanged.
					if (_note != null && _note.Length > 0) {
						success &= CommentsBuffer.LegacyAddScheduleProLineNote(_id, _note, true);
					}

					// If Alerts was set to null, this loop throws and the catch makes Save return
					// false.
					foreach (XBCOE xbcoe in _alerts) {
						success &= xbcoe.Save();
					}

				}
			} catch (Exception ex) {
				success = false;
			}

			return success;

		}

		public override string ToString() {
			return _id.ToString();
		}

		/// <summary>
		/// Equality uses the id alone, so all lines with id 0 compare equal and share a hash code.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null && obj is XJobLine && ((XJobLine)obj).Id == _id;
		}

		public override int GetHashCode() {
			return _id.GetHashCode();
		}

		#region Static Methods

		/// <summary>
		/// Returns the job's lines ordered by line number. The inner join drops any XJOBDTL row
		/// that has no CustLine row matching both invoice and line number. The query filters by job
		/// id only; invoiceNumber is passed to each line solely for its alert lookup. On any error
		/// the partial list is discarded and an empty one returned, so a failure looks the same as
		/// a job with no lines.
		/// </summary>
		internal static List<XJobLine> Get(int jobID, string invoiceNumber) {

			List<XJobLine> list = new List<XJobLine>();

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {

					// The column order here must match the ordinals in the reader constructor.
					// WITH(NOLOCK) reads without shared locks, so uncommitted rows can be
					// returned.
					cmd.CommandText = @"
SELECT X.[JobLineID],X.[JobID],X.[DepotName],X.[CrewName],X.[Inv_Num],X.[Inv_Type],X.[Line_Num],X.[MaterialType],X.[PC],X.[Style],
X.[Color],X.[UnitCode],X.[ScheduledUnits],X.[ScheduledInstallDate],X.[ActualUnits],X.[ActualInstallDate],X.[ScheduledStartTime],
X.[ScheduledEndTime],X.[ActualStartTime],X.[ActualEndTime],X.[Description],X.[InsRecCreated],X.[DeductCapacity],X.[Mp2LineId],X.[ProviderRate],
X.[PercentComplete],X.[SkillSeqNum],X.[ProvRateSeqNum],X.[Hours],X.[SPLineStatus],X.[ReleaseDate],X.[IPM_IsDeclined],C.[Status]
FROM [dbo].[XJOBDTL] X WITH(NOLOCK)
JOIN [dbo].[CustLine] C WITH(NOLOCK) ON X.[Inv_Num]=C.[Inv_Num] AND X.[Line_Num]=C.[Line_Num]
WHERE X.[JobID]=@Id
ORDER BY X.[Line_Num] ASC";

					cmd.Parameters.AddWithValue("@Id", jobID);

					using (SqlDataReader rs = cmd.ExecuteReader()) {

						while (rs.Read()) {
							list.Add(new XJobLine(invoiceNumber, rs));
						}

					}

				}
			} catch (Exception ex) {
				list = new List<XJobLine>();
			}

			return list;

		}

		#endregion

	}

}
