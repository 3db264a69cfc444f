/*
 * Builds a per-crew time report from the XJOBTIME table for a date range. The static
 * getCrewReportData first picks the crews. For the "All Crews" value that is every crew with rows
 * in the range; otherwise it is the one named crew. It then calls getCrewReportTimeData on each
 * crew, which queries the crew's distinct dates and then each date's records, summing work, break
 * and lunch spans. Each crew ends with one CrewReportHoursPerDayData per date plus totals for the
 * whole range, all kept as two-digit "hours:minutes" strings. CrewReportData itself only wraps a
 * dictionary of such crew lists.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Core.Api.SchedulePro.InstallerPro
{
    /// <summary>
    /// Holds report results keyed by string; the static loader below neither reads nor fills this
    /// dictionary.
    /// </summary>
    public class CrewReportData
    {
        private Dictionary<string, List<CrewReportCrewData>> _crewInformationList = null;

        public CrewReportData()
        {
            _crewInformationList = new Dictionary<string, List<CrewReportCrewData>>();
        }

        /// <summary>
        /// Runs the parameterless constructor first, then replaces its empty dictionary with the
        /// caller's, so a null argument leaves CrewInformation null.
        /// </summary>
        public CrewReportData(Dictionary<string, List<CrewReportCrewData>> crewInfoList)
            : this()
        {
            _crewInformationList = crewInfoList;
        }

        public Dictionary<string, List<CrewReportCrewData>> CrewInformation
        {
            get { return _crewInformationList; }
            set { _crewInformationList = value; }
        }

        /// <summary>
        /// Returns one populated entry per crew, with the date strings passed straight to BETWEEN
        /// so both bounds are inclusive. A single named crew is returned even when it has no rows,
        /// keeping totals of "00:00" and an empty TimeList.
        /// </summary>
        public static List<CrewReportCrewData> getCrewReportData(string crew, string startDate, string endDate)
        {
            List<CrewReportCrewData> crewList = new List<CrewReportCrewData>();

            using (SqlCommand sqlComm = DbLogon.SqlCommand)
            {
                // The literal "All Crews" selects every crew name with at least one record in the
                // range, and GROUP BY yields each name once.
                if (crew == "All Crews")
                {
                    sqlComm.CommandText = @"SELECT [CrewName] FROM [dbo].[XJOBTIME] WHERE [Date] BETWEEN @StartDate AND @EndDate GROUP BY [CrewName]";
                    sqlComm.Parameters.AddWithValue("@StartDate", startDate);
                    sqlComm.Parameters.AddWithValue("@EndDate", endDate);

                    using (SqlDataReader sqlReader = SqlHelper.ExecuteReader(sqlComm))
                    {
                        while (sqlReader.Read())
                        {
                            crewList.Add(new CrewReportCrewData(sqlReader.GetString(0)));
                        }
                    }
                }
                else
                {
                    crewList.Add(new CrewReportCrewData(crew));
                }
            }

            // Time data is loaded only after the first command's using block has ended, and each
            // crew opens its own command.
            foreach (CrewReportCrewData crewItem in crewList)
            {
                crewItem.getCrewReportTimeData(startDate, endDate);
            }

            return crewList;
        }

    }

    /// <summary>
    /// Holds one crew's daily breakdown and range totals; the totals stay "00:00" until
    /// getCrewReportTimeData overwrites them.
    /// </summary>
    public class CrewReportCrewData
    {
        private string _crewName;
        private string _totalWorkTime;
        private string _totalLunchTime;
        private string _totalBreakTime;
        private List<CrewReportHoursPerDayData> _dailyTimes;

        public CrewReportCrewData()
        {
            _crewName = "";
            _totalWorkTime = "00:00";
            _totalLunchTime = "00:00";
            _totalBreakTime = "00:00";
            _dailyTimes = new List<CrewReportHoursPerDayData>();
        }

        public CrewReportCrewData(string crewName)
            : this()
        {
            _crewName = crewName;
            _totalWorkTime = "00:00";
            _totalLunchTime = "00:00";
            _totalBreakTime = "00:00";
            _dailyTimes = new List<CrewReportHoursPerDayData>();
        }

        public string CrewName
        {
            get { return _crewName; }
            set { _crewName = value; }
        }

        public string TotalWorkTime
        {
            get { return _totalWorkTime; }
            set { _totalWorkTime = value; }
        }

        public string TotalLunchTime
        {
            get { return _totalLunchTime; }
            set { _totalLunchTime = value; }
        }

        public string TotalBreakTime
        {
            get { return _totalBreakTime; }
            set { _totalBreakTime = value; }
        }

        public List<CrewReportHoursPerDayData> TimeList
        {
            get { return _dailyTimes; }
            set { _dailyTimes = value; }
        }

        /// <summary>
        /// Works in two passes. It first collects the crew's distinct dates in ascending order,
        /// then queries each date's records and appends one daily entry per date to TimeList.
        /// Calling it twice appends a second set of days, while the totals are simply overwritten.
        /// </summary>
        public void getCrewReportTimeData(string startDate, string endDate)
        {
            using (SqlCommand sqlComm = DbLogon.SqlCommand)
            {
                // All dates are read into memory before the second query, because the same command
                // object is reused for it.
                List<String> dateArray = new List<string>();
                sqlComm.CommandText = @"SELECT [Date] FROM [dbo].[XJOBTIME] WHERE [CrewName] = @CrewName and [Date] BETWEEN @StartDate AND @EndDate GROUP BY [Date] ORDER BY [Date];";
                sqlComm.Parameters.AddWithValue("@CrewName", _crewName);
                sqlComm.Parameters.AddWithValue("@StartDate", startDate);
                sqlComm.Parameters.AddWithValue("@EndDate", endDate);

                using (System.Data.SqlClient.SqlDataReader sqlReader = SqlHelper.ExecuteReader(sqlComm))
                {
                    while (sqlReader.Read())
                    {
                        dateArray.Add(sqlReader.GetString(0));
                    }
                }

                // Clearing drops the first query's parameters, so the per-date query can declare
                // @Date once and only change its value inside the loop.
                sqlComm.Parameters.Clear();
                sqlComm.CommandText = @"SELECT [JobStatus], [Time], [EndTime] FROM [dbo].[XJOBTIME] WHERE [CrewName] = @CrewName AND [Date] = @Date ";
                sqlComm.Parameters.Add("@Date", System.Data.SqlDbType.VarChar, 8);
                sqlComm.Parameters.AddWithValue("@CrewName", _crewName);

                TimeSpan totalWorkTime = new TimeSpan(0, 0, 0);
                TimeSpan totalLunchTime = new TimeSpan(0, 0, 0);
                TimeSpan totalBreakTime = new TimeSpan(0, 0, 0);
                foreach (string date in dateArray)
                {
                    sqlComm.Parameters["@Date"].Value = date;
                    using (System.Data.SqlClient.SqlDataReader sqlReader = SqlHelper.ExecuteReader(sqlComm))
                    {
                        TimeSpan dailyWorkTotal = new TimeSpan(0, 0, 0);
                        TimeSpan dailyLunchTotal = new TimeSpan(0, 0, 0);
                        TimeSpan dailyBreakTotal = new TimeSpan(0, 0, 0);
                        while (sqlReader.Read())
                        {
                            Time startTime = new Time(sqlReader.GetString(1), false);
                            Time endTime = new Time(sqlReader.GetString(2), false);
                            // A record whose end time equals this zero time is skipped in every
                            // category, so records without an end time add nothing.
                            Time emptyTime = new Time(0, 0, 0);

                            // JobStatus 1, 2 and 3 feed work, break and lunch respectively, and
                            // any other status is ignored. Each span is the Time difference
                            // between the record's Time and EndTime columns, added to both the
                            // day's and the range's running totals.
                            if (sqlReader.GetSqlInt32(0) == 1) // Work Time (Begin Record && End Record)
                            {
                                if (!endTime.Equals(emptyTime))
                                {
                                    dailyWorkTotal = dailyWorkTotal + startTime.Subtract(endTime);
                                    totalWorkTime = totalWorkTime + startTime.Subtract(endTime);
                                }
                            }
                            else if (sqlReader.GetSqlInt32(0) == 2) // Break Time (Begin Break && End Break)
                            {
                                if (!endTime.Equals(emptyTime))
                                {
                                    dailyBreakTotal = dailyBreakTotal + startTime.Subtract(endTime);
                                    totalBreakTime = totalBreakTime + startTime.Subtract(endTime);
                                }
                            }
                            else if (sqlReader.GetSqlInt32(0) == 3) // Lunch Time (Begin Break && End Break)
                            {
                                if (!endTime.Equals(emptyTime))
                                {
                                    dailyLunchTotal = dailyLunchTotal + startTime.Subtract(endTime);
                                    totalLunchTime = totalLunchTime + startTime.Subtract(endTime);
                                }
                            }
                        }

                        // Work is reported net of breaks and lunch; for example, 8:00 of work with
                        // a 0:30 break and 1:00 lunch gives 6:30.
                        dailyWorkTotal = dailyWorkTotal.Subtract(dailyBreakTotal);
                        dailyWorkTotal = dailyWorkTotal.Subtract(dailyLunchTotal);

                        // If breaks and lunch together exceed work, the result is clamped to zero
                        // instead of being shown as negative.
                        dailyWorkTotal = dailyWorkTotal > new TimeSpan(0, 0, 0) ? dailyWorkTotal : new TimeSpan(0, 0, 0);

                        // Only the Hours and Minutes components are formatted, two digits each, so
                        // 6h30m becomes "06:30" and seconds are dropped.
                        _dailyTimes.Add(new CrewReportHoursPerDayData(
                            date,
                            string.Format("{0:00}:{1:00}", dailyWorkTotal.Hours, dailyWorkTotal.Minutes),
                            string.Format("{0:00}:{1:00}", dailyLunchTotal.Hours, dailyLunchTotal.Minutes),
                            string.Format("{0:00}:{1:00}", dailyBreakTotal.Hours, dailyBreakTotal.Minutes)
                            ));
                    }
                }

                // Range totals follow the same net-and-clamp rule as the daily figures above.
                totalWorkTime = totalWorkTime.Subtract(totalBreakTime);
                totalWorkTime = totalWorkTime.Subtract(totalLunchTime);

                totalWorkTime = totalWorkTime > new TimeSpan(0, 0, 0) ? totalWorkTime : new TimeSpan(0, 0, 0);

                _totalWorkTime = string.Format("{0:00}:{1:00}", totalWorkTime.Hours, totalWorkTime.Minutes);
                _totalLunchTime = string.Format("{0:00}:{1:00}", totalLunchTime.Hours, totalLunchTime.Minutes);
                _totalBreakTime = string.Format("{0:00}:{1:00}", totalBreakTime.Hours, totalBreakTime.Minutes);
            }
        }
    }

    /// <summary>
    /// One date's row in a crew's report, with all times stored as preformatted strings.
    /// </summary>
    public class CrewReportHoursPerDayData
    {
        private string _date;
        private string _workTime;
        private string _lunchTime;
        private string _breakTime;

        public CrewReportHoursPerDayData()
        {
            _date = "";
            _workTime = "00:00";
            _lunchTime = "00:00";
            _breakTime = "00:00";
        }

        public CrewReportHoursPerDayData(string date, string workTime, string lunchTime, string breakTime)
            : this()
        {
            _date = date;
            _workTime = workTime;
            _lunchTime = lunchTime;
            _breakTime = breakTime;
        }

        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string WorkTime
        {
            get { return _workTime; }
            set { _workTime = value; }
        }

        public string LunchTime
        {
            get { return _lunchTime; }
            set { _lunchTime = value; }
        }

        public string BreakTime
        {
            get { return _breakTime; }
            set { _breakTime = value; }
        }

        /// <summary>
        /// Parses the stored date string with Date and returns its short form; assignments to this
        /// property are ignored.
        /// </summary>
        public string DateDisplay
        {
            get 
            { 
                Date d = new Date(_date);
                return d.ToShortDateString();
            }
            set {  }
        }


    }
}
