/*
 * Builds scheduled installation lines for a job from XJOBDTL rows, joined with the matching
 * customer line and material type. It also writes percent complete and hours worked back to
 * XJOBDTL. GetJobLines composes a filtered query and hands each row, together with an
 * already-loaded Order, to the private reader constructor. That constructor copies the row's
 * columns and derives quantity, labor, units and length from the order's work-order lines for the
 * same line number. The two write methods report failure through their return values instead of
 * throwing.
 */
namespace Zenlavo.Core.Api.SchedulePro.InstallerPro
{
	using Database;
	using JsonModel.Legacy;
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
	using Utility;

	[JsonObject]
	public class ScheduledJobLine
	{
		#region fields

		private int _lineId;
		private string _crewname;
		private Zenlavo.Model.Types.Time _startTime;
		private Zenlavo.Model.Types.Time _endTime;
		private string _invType;
		private string _prCode;
		private string _material;
		private string _style;
		private string _color;
		private double _scheduledUnits;
		private string _units;
		private string _displayColor;
		private double _percentComplete;
		private int _lineNum;
		private string _workTicketNotes;
		private double _hours;
		private double _labor;
		private string _rollItemNumber;
		private double _quantity;
		private string _quantityUnits;
		private double _width;
		private double _length;
		private List<LegacyWorkOrderLine> _workOrderLines;

		#endregion

		#region constructor

		/// <summary>
		/// Sets a default for every field so that the other constructors, which chain through
		/// this(), start from known values; only the two times stay null.
		/// </summary>
		[JsonConstructor]
		private ScheduledJobLine()
		{
			_lineId = 0;
			_crewname = "";
			_startTime = null;
			_endTime = null;
			_invType = "";
			_prCode = "";
			_material = "";
			_style = "";
			_color = "";
			_scheduledUnits = 0.0;
			_units = "";
			_displayColor = "";
			_percentComplete = 0.0;
			_lineNum = 0;
			_workTicketNotes = "";
			_hours = 0.0;
			_labor = 0.0;
			_rollItemNumber = "";
			_quantity = 0.0;
			_quantityUnits = "";
			_width = 0.0;
			_length = 0.0;
			_workOrderLines = new List<LegacyWorkOrderLine>();
		}

		/// <summary>
		/// Sets only the line id and hours; every other field keeps the default from the
		/// parameterless constructor.
		/// </summary>
		public ScheduledJobLine (int lineId, double hours) : this()
		{
			_lineId = lineId;
			_hours = hours;
		}

		/// <summary>
		/// The column indexes must match the SELECT in GetJobLines. GetString and GetDouble throw
		/// on DBNull, so only the joined columns are protected, by COALESCE in that query.
		/// </summary>
		private ScheduledJobLine(SqlDataReader result, Order order) : this()
		{
			// [0]:[Line_Num],[1]:[JobLineID],[2]:[ScheduledStartTime],[3]:[ScheduledEndTime],[4]:[InvType],[5]:[PC],[6]:[MaterialType],
			// [7]:[Style],[8]:[Color],[9]:[ScheduledUnits],[10]:[UnitCode],[11]:DisplayColor,[12]:[PercentComplete],[13]:[Hours],
			// [14]:[Roll_Item_Num],[15]:[Width],[16]:[CrewName]

			_lineNum = result.GetInt32(0);
			// CrewName is the last column, index 16. Unlike most other strings here, it is not
			// trimmed.
			_crewname = result.GetString(16);
			_lineId = result.GetInt32(1);
			_startTime = new Zenlavo.Model.Types.Time(result.GetString(2).Trim(), false);
			_endTime = new Zenlavo.Model.Types.Time(result.GetString(3).Trim(), false);
			_invType = result.GetString(4).Trim();
			_prCode = result.GetString(5).Trim();
			_material = result.GetString(6).Trim();
			_style = result.GetString(7).Trim();
			_color = result.GetString(8).Trim();
			_scheduledUnits = result.GetDouble(9);
			_units = result.GetString(10).Trim();
			// Zero comes from the COALESCE when no XMATTYPE row matches, and it gives an empty
			// display color.
			int materialColor = result.GetInt32(11);
			if (materialColor != 0)
			{
				// Emits the three low-order bytes as hex, lowest first. On a little-endian machine
				// 0x00FF8040 gives bytes 40,80,FF,00, reversed to 00,FF,80,40, so bytes[3], [2]
				// and [1] produce "4080FF".
				var bytes = BitConverter.GetBytes(materialColor);
				Array.Reverse(bytes);
				_displayColor = bytes[3].ToString("X2");
				_displayColor += bytes[2].ToString("X2");
				_displayColor += bytes[1].ToString("X2");
			}
			else
			{
				_displayColor = "";
			}
			_percentComplete = result.GetDouble(12);
			// Makes a separate notes lookup for every line read.
			_workTicketNotes = Zenlavo.Model.Common.CommentsBuffer.GetScheduleProLineNote(_lineId, true);
			_hours = result.GetDouble(13);
			_rollItemNumber = result.GetString(14);
			// A width of 0 comes from the COALESCE when no CustLine row matches.
			_width = UnitQuantityConversionHelper.GetWidth(result.GetDouble(15));

			_workOrderLines = new List<LegacyWorkOrderLine>();
			// Only the first order line whose Line_Num matches is used. If none matches, the list
			// stays empty and quantity and labor stay 0. The order must not be null.
			foreach (var orderLine in order.Lines)
			{
				if (orderLine.Line_Num == _lineNum)
				{
					foreach (var workOrderLine in orderLine.WorkOrderLines)
					{
						_workOrderLines.Add(new LegacyWorkOrderLine(workOrderLine));
					}
					break;
				}
			}

			// Quantity is summed, labor is the sum of quantity times rate, and units come from the
			// last line. For example, (10 at rate 2.5) plus (4 at rate 3) gives quantity 14 and
			// labor 37.
			foreach (var workOrderLine in _workOrderLines)
			{
				_quantity += workOrderLine.Quantity;
				_quantityUnits = workOrderLine.Units;
				_labor += (workOrderLine.Quantity * workOrderLine.Rate);
			}
			// Roll goods always use the configured roll-good units. Other lines fall back to the
			// row's UnitCode when no work-order line supplied units.
			if(UnitQuantityConversionHelper.IsRollGoods(_prCode))
			{
				_quantityUnits = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.ToZenlavoString();
			}
			else if(_quantityUnits == "")
			{
				_quantityUnits = _units;
			}
			// Depends on _width and _quantity already being set above, so this step must stay
			// last.
			_length = UnitQuantityConversionHelper.GetLength(_prCode, UnitQuantityConversionHelper.AdjustQuantityFromDisplay(_prCode, _quantity), _width);
		}

		#endregion

		#region properties

		[JsonProperty]
		public int LineId
		{
			get
			{
				return _lineId;
			}
		}

		[JsonProperty]
		public string Crewname
		{
			get
			{
				return _crewname;
			}
		}

		[JsonProperty]
		[JsonConverter(typeof(JsonModel.Converters.ZenlavoTimeConverter))]
		public Zenlavo.Model.Types.Time StartTime
		{
			get
			{
				return _startTime;
			}
		}

		[JsonProperty]
		[JsonConverter(typeof(JsonModel.Converters.ZenlavoTimeConverter))]
		public Zenlavo.Model.Types.Time EndTime
		{
			get
			{
				return _endTime;
			}
		}

		[JsonProperty]
		public string ProdCode
		{
			get
			{
				return _prCode;
			}
		}

		[JsonProperty]
		public string InvType
		{
			get
			{
				return _invType;
			}
		}

		[JsonProperty]
		public string Material
		{
			get
			{
				return _material;
			}
		}

		[JsonProperty]
		public string Style
		{
			get
			{
				return _style;
			}
		}

		[JsonProperty]
		public string Color
		{
			get
			{
				return _color;
			}
		}

		[JsonProperty]
		public double ScheduledUnits
		{
			get
			{
				return _scheduledUnits;
			}
		}

		[JsonProperty]
		public string Units
		{
			get
			{
				return _units;
			}
		}

		[JsonProperty]
		public string DisplayColor
		{
			get
			{
				return _displayColor;
			}
		}

		[JsonProperty]
		public double PercentComplete
		{
			get
			{
				return _percentComplete;
			}
		}

		[JsonProperty]
		public int LineNumber
		{
			get
			{
				return _lineNum;
			}
		}

		[JsonProperty]
		public string WorkTicketNotes
		{
			get
			{
				return _workTicketNotes;
			}
		}

		[JsonProperty]
		public double Hours
		{
			get
			{
				return _hours;
			}
		}

		[JsonProperty]
		public double Labor
		{
			get
			{
				return _labor;
			}
		}

		[JsonProperty]
		public string RollItemNumber
		{
			get
			{
				return _rollItemNumber;
			}
		}

		[JsonProperty]
		public double Quantity
		{
			get
			{
				return _quantity;
			}
		}

		[JsonProperty]
		public string QuantityUnits
		{
			get
			{
				return _quantityUnits;
			}
		}

		[JsonProperty]
		public double Width
		{
			get
			{
				return _width;
			}
		}

		[JsonProperty]
		public double Length
		{
			get
			{
				return _length;
			}
		}

		[JsonProperty]
		public List<LegacyWorkOrderLine> WorkOrderLines
		{
			get
			{
				return _workOrderLines;
			}
		}

		#endregion

		#region functions

		public override string ToString()
		{
			return _style + " " + _color;
		}

		/// <summary>
		/// Two lines are equal when their LineId matches, whatever their other values. GetHashCode
		/// uses the same id, which keeps dictionary and set lookups consistent.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is ScheduledJobLine && ((ScheduledJobLine)obj).LineId == _lineId;
		}

		public override int GetHashCode()
		{
			return _lineId.GetHashCode();
		}

		/// <summary>
		/// Returns whatever SqlHelper.ExecuteUpdate reports for the single-row update. Any
		/// exception is swallowed and gives false.
		/// </summary>
		public static bool SavePercentComplete(int jobLineId, double percentComplete)
		{
			bool saveSucceeded = false;

			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = "UPDATE [dbo].[XJOBDTL] SET [PercentComplete] = @Percent WHERE [JobLineID]=@JobLineId ";
					sqlCommand.Parameters.AddWithValue("@JobLineId", jobLineId);
					sqlCommand.Parameters.AddWithValue("@Percent", percentComplete);

					saveSucceeded = SqlHelper.ExecuteUpdate(sqlCommand);
				}
			}
			catch (Exception)
			{
				saveSucceeded = false;
			}

			return saveSucceeded;
		}

		/// <summary>
		/// A null crewName or date drops that filter. Rows come back ordered by install date, then
		/// start time. On any exception, rows already built are discarded and an empty list is
		/// returned.
		/// </summary>
		public static List<ScheduledJobLine> GetJobLines(int jobId, Order order, Zenlavo.Model.Types.Date date, string crewName, bool includeTemplines)
		{
			// [0]:[Line_Num],[1]:[JobLineID],[2]:[ScheduledStartTime],[3]:[ScheduledEndTime],[4]:[InvType],[5]:[PC],[6]:[MaterialType],
			// [7]:[Style],[8]:[Color],[9]:[ScheduledUnits],[10]:[UnitCode],[11]:DisplayColor,[12]:[PercentComplete],[13]:[Hours],
			// [14]:[Roll_Item_Num],[15]:[Width],[16]:[CrewName]

			List<ScheduledJobLine> jobLines = new List<ScheduledJobLine>();

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					XCrew.GetSupplierSeqNum(crewName);

					cmd.CommandText = "SELECT D.[Line_Num],D.[JobLineID],D.[ScheduledStartTime],D.[ScheduledEndTime],[dbo].[InvType](D.[PC]) AS [InvType],D.[PC],D.[MaterialType],D.[Style],D.[Color],D.[ScheduledUnits],D.[UnitCode],COALESCE(M.[DisplayColor],0) AS DisplayColor,D.[PercentComplete],D.[Hours],COALESCE(L.[Roll_Item_Num],''),COALESCE(L.[Width],0),D.[CrewName] FROM [dbo].[XJOBDTL] D WITH(NOLOCK) LEFT OUTER JOIN [dbo].[CustLine] L WITH(NOLOCK) ON (L.[Inv_Num]=D.[Inv_Num] AND L.[Line_Num]=D.[Line_Num]) LEFT OUTER JOIN [dbo].[XMATTYPE] M WITH(NOLOCK) ON M.MaterialType=D.[MaterialType]  WHERE D.[JobID]=@JobId ";
					cmd.Parameters.AddWithValue("@JobId", jobId);

					if (crewName != null)
					{
						cmd.CommandText += "AND D.[CrewName]=@CrewName ";
						cmd.Parameters.AddWithValue("@CrewName", crewName);
					}

					if (date != null)
					{
						cmd.CommandText += "AND[ScheduledInstallDate]=@InstallDate ";
						cmd.Parameters.AddWithValue("@InstallDate", date.ToString());
					}

					// Rows with Line_Num 10001 are left out unless includeTemplines is true.
					if (!includeTemplines)
					{
						cmd.CommandText += "AND D.[Line_Num] <> '10001' ";
					}

					cmd.CommandText += "ORDER BY D.[ScheduledInstallDate] ASC, D.[ScheduledStartTime] ASC";

					using (var result = cmd.ExecuteReader())
					{
						while (result.Read())
						{
							jobLines.Add(new ScheduledJobLine(result, order));
						}
					}
				}
			}
			catch (Exception)
			{
				jobLines = new List<ScheduledJobLine>();
			}
			return jobLines;
		}

		public static Dictionary<int, double> PostServiceLineHoursWorked(int jobId, Dictionary<int, double> serviceLinesdict)
		{
			bool postSucceeded = true;
			Dictionary<int, double> postedLines = new Dictionary<int, double>();

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "UPDATE [dbo].[XJOBDTL] SET [Hours] = @Hours WHERE [JobID]=@JobID AND JobLineID = @JobLineID;";
					// The job id is the same for every entry, so it is bound once before the loop.
					cmd.Parameters.AddWithValue("@JobID", jobId);
					cmd.Parameters.Add("@Hours", SqlDbType.Float);
					cmd.Parameters.Add("@JobLineID", SqlDbType.Int);

					foreach(var sl in serviceLinesdict)
					{
						cmd.Parameters["@JobLineID"].Value = sl.Key;
						cmd.Parameters["@Hours"].Value = sl.Value;

						if(SqlHelper.ExecuteUpdate(cmd))
						{
							postedLines.Add(sl.Key, sl.Value);
						}
						else
						{
							postSucceeded = false;
						}
					}

					if(!postSucceeded)
					{
						postedLines = null;
					}
				}
			}
			catch (Exception)
			{
				postedLines = null;
			}

			return postedLines;
		}
		#endregion
	}
}
