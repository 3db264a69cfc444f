/*
 * Supplies job lines from [XJOBDTL] to the Schedule Pro grid. Each row wraps one XJOBDTL object,
 * and every public property forwards its get and set to it, so the row holds no values of its own.
 * List builds one command from BASE_QUERY with a filter on job IDs and reads each record into a
 * row by ordinal. On any failure it logs the error and returns an empty list.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.GridDataSources
{
    //--- This class is used for the ScheduleProGrid. Supress Warnings that they are missing comments.
    #pragma warning disable CS1591
    public class ScheduleProJobLineDataRow
    {
        /// <summary>
        /// Logging object for this class.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ScheduleProJobLineDataRow).FullName);

        /// <summary>
        /// The reader constructor reads these columns by ordinal, 0 to 18 in the listed order.
        /// Where 1=1 is always true, so the query alone matches every line, and the JobID filter
        /// added in List narrows it.
        /// </summary>
        private static string BASE_QUERY = "SELECT [JobLineID],[JobID],[DepotName],[CrewName],[Inv_Num],[Inv_Type],[Line_Num], " +
            "[MaterialType],[PC],[Style],[Color],[UnitCode],[ScheduledUnits],[ScheduledInstallDate], " +
            "[ScheduledStartTime],[ScheduledEndTime],[Description],[SPLineStatus],[DeductCapacity] " +
            " FROM [dbo].[XJOBDTL] Where 1=1 ";

        /// <summary>
        /// Holds the values behind every property and is created here, so the setters in both
        /// constructors have an object to write to.
        /// </summary>
        private XJOBDTL _line = new XJOBDTL();

        public int JobLineID
        {
            get { return _line.JobLineID; }
            set { _line.JobLineID = value; }
        }
        public int JobID
        {
            get { return _line.JobID; }
            set { _line.JobID = value; }
        }
        public string DepotName
        {
            get { return _line.DepotName; }
            set { _line.DepotName = value; }
        }
        public string CrewName
        {
            get { return _line.CrewName; }
            set { _line.CrewName = value; }
        }
        /// <summary>
        /// Property names differ from the entity's: OrderNumber is Inv_Num, OrderType is Inv_Type,
        /// LineNumber is Line_Num, ProductCode is PC and LineStatus is SPLineStatus.
        /// </summary>
        public string OrderNumber
        {
            get { return _line.Inv_Num; }
            set { _line.Inv_Num = value; }
        }
        public string OrderType
        {
            get { return _line.Inv_Type; }
            set { _line.Inv_Type = value; }
        }
        public int LineNumber
        {
            get { return _line.Line_Num; }
            set { _line.Line_Num = value; }
        }
        public string MaterialType
        {
            get { return _line.MaterialType; }
            set { _line.MaterialType = value; }
        }
        public string ProductCode
        {
            get { return _line.PC; }
            set { _line.PC = value; }
        }
        public string Style
        {
            get { return _line.Style; }
            set { _line.Style = value; }
        }
        public string Color
        {
            get { return _line.Color; }
            set { _line.Color = value; }
        }
        public string UnitCode
        {
            get { return _line.UnitCode; }
            set { _line.UnitCode = value; }
        }
        public double ScheduledUnits
        {
            get { return _line.ScheduledUnits; }
            set { _line.ScheduledUnits = value; }
        }
        public Types.Date ScheduledInstallDate
        {
            get { return _line.ScheduledInstallDate; }
            set { _line.ScheduledInstallDate = value; }
        }
        public Types.Time ScheduledStartTime
        {
            get { return _line.ScheduledStartTime; }
            set { _line.ScheduledStartTime = value; }
        }
        public Types.Time ScheduledEndTime
        {
            get { return _line.ScheduledEndTime; }
            set { _line.ScheduledEndTime = value; }
        }
        public string Description
        {
            get { return _line.Description; }
            set { _line.Description = value; }
        }
        public string LineStatus
        {
            get { return _line.SPLineStatus; }
            set { _line.SPLineStatus = value; }
        }
        public bool DeductCapacity
        {
            get { return _line.DeductCapacity; }
            set { _line.DeductCapacity = value; }
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ScheduleProJobLineDataRow()
        {
            // _line is assigned by its field initializer before these setters run.
            JobLineID = 0;
            JobID = 0;
            // Strings start as null here, unlike ScheduleProDataRow, whose parameterless
            // constructor sets them to "".
            DepotName = null;
            CrewName = null;
            OrderNumber = null;
            OrderType = null;
            LineNumber = 0;
            MaterialType = null;
            ProductCode = null;
            Style = null;
            Color = null;
            UnitCode = null;
            ScheduledUnits = 0.0;
            ScheduledInstallDate = null;
            ScheduledStartTime = null;
            ScheduledEndTime = null;
            Description = null;
            LineStatus = null;
            DeductCapacity = false;
        }

        /// <summary>
        /// Reads the reader's current record, and each value goes through a property setter into
        /// _line.
        /// </summary>
        public ScheduleProJobLineDataRow(SqlDataReader rs)
        {
            JobLineID = rs.GetInt32(0);
            JobID = rs.GetInt32(1);
            DepotName = rs.GetString(2);
            CrewName = rs.GetString(3);
            OrderNumber = rs.GetString(4);
            OrderType = rs.GetString(5);
            LineNumber = rs.GetInt32(6);
            MaterialType = rs.GetString(7);
            ProductCode = rs.GetString(8);
            Style = rs.GetString(9);
            Color = rs.GetString(10);
            UnitCode = rs.GetString(11);
            // GetDouble does not convert, so [ScheduledUnits] must come back as a SQL float.
            ScheduledUnits = rs.GetDouble(12);
            // The install date and the two times are stored as strings and parsed, with
            // TimeOrNullFromDatabase used for the times.
            ScheduledInstallDate = Model.Types.Date.DateFromString(rs.GetString(13));
            ScheduledStartTime = Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(14));
            ScheduledEndTime = Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(15));
            Description = rs.GetString(16);
            LineStatus = rs.GetString(17);
            // [DeductCapacity] is read as Int32 and converted into the bool flag through
            // Utilities.ConvertType.
            DeductCapacity = Utilities.ConvertType<bool>(rs.GetInt32(18), false);
        }

        public static List<ScheduleProJobLineDataRow> List(List<int> jobID)
        {
            List<ScheduleProJobLineDataRow> returnValue = new List<ScheduleProJobLineDataRow>();

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;                    
                    // Restricts the query to the given job IDs through SqlHelper.AddSqlInClause,
                    // passing @JobID and the [XJOBDTL].[JobID] column.
                    SqlHelper.AddSqlInClause<Int32>(cmd, "@JobID", "[XJOBDTL].[JobID]", jobID, true);

                    //--- Execute command retrieving the job line rows.
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnValue.Add(new ScheduleProJobLineDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception tEx)
            {
                LOG.Error(tEx);
                // Rows read before a failure are dropped, so a failed query and a query with no
                // matching lines both return an empty list.
                returnValue = new List<ScheduleProJobLineDataRow>();
            }

            return returnValue;
        }
    }
}
