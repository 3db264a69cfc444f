/*
 * Loads crew scheduling data from the database: off-day entries for a depot, booked units per
 * install date for one crew, and the time slot and status for an invoice. CrewsOffQueue and
 * CrewsCapQueue each pair a private Get with a public GetDictionary. Get runs one query and builds
 * objects straight from the reader, and GetDictionary groups those objects by date so a caller can
 * look up a day and get every row for it. Both Get methods turn a null date range into 28 dates
 * counted from a new Date(), and both return an empty list when anything throws. TimeSlot tries
 * three queries in turn and keeps the first that yields a slot.
 */
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
    /// <summary>
    /// One crew off-day row for a depot, carrying the crew's seven work-day values and, when a
    /// single material type is asked for, that crew's daily limit for it.
    /// </summary>
    public class CrewsOffQueue
    {
        public Date OffDate { get; set; }
        public string CrewName { get; set; }
        public double DailyLimit { get; set; }
        /// <summary>
        /// Seven entries filled from reader columns 2 through 8 in order, one per work-day column
        /// of the crew row.
        /// </summary>
        public int[] WorkDays { get; set; }

        private CrewsOffQueue()
        {

        }

        /// <summary>
        /// Reads by ordinal, so both queries in Get must keep this column order: off date, crew
        /// name, the seven work-day columns, then the limit in column 9.
        /// </summary>
        private CrewsOffQueue(SqlDataReader rs)
        {
            this.OffDate = new Date(rs.GetString(0));
            this.CrewName = rs.GetString(1);
            this.DailyLimit = Convert.ToDouble(rs.GetValue(9));
            this.WorkDays = new int[7];
            // GetByte needs the work-day columns to come back as tinyint; any other type throws,
            // and the catch in Get then discards the whole result.
            this.WorkDays[0] = rs.GetByte(2);
            this.WorkDays[1] = rs.GetByte(3);
            this.WorkDays[2] = rs.GetByte(4);
            this.WorkDays[3] = rs.GetByte(5);
            this.WorkDays[4] = rs.GetByte(6);
            this.WorkDays[5] = rs.GetByte(7);
            this.WorkDays[6] = rs.GetByte(8);
        }

        /// <summary>
        /// Picks one of two queries by material type and returns rows ordered by off date; only off
        /// rows with OffType 3 for the depot inside the range are read, each joined to its crew row
        /// for the work days.
        /// </summary>
        private static List<CrewsOffQueue> Get(string inDepotName, string inMaterialType, ValueRange<Date> inDateRange)
        {
            List<CrewsOffQueue> CrewsOffQueueList = new List<CrewsOffQueue>();
            try
            {

                // A null range becomes From = new Date() and To = From plus 27 days; BETWEEN is
                // inclusive, so 28 dates are covered, e.g. the 1st through the 28th.
                if (inDateRange == null)
                {
                    Date rangeFrom = new Date();
                    Date rangeTo = new Date(rangeFrom).AddDays(27);
                    inDateRange = new ValueRange<Date>(rangeFrom, rangeTo);
                }

                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    // ALL skips the join to XCRWCAP, so crews are listed whatever material they
                    // handle and DailyLimit is 0; any other value keeps only crews with an XCRWCAP
                    // row for that material.
                    if (inMaterialType == "ALL")
                    {
                        sc.CommandText =
                            "Select A.OffDate, A.CrewName, " +
                                    "B.WorkDays1, B.WorkDays2, B.WorkDays3, B.WorkDays4, B.WorkDays5, B.WorkDays6, B.WorkDays7, " +
                                    "0 " +
                            "From XCRWOFF A " +
                                "With(NoLock) " +
                                "Inner Join XCREW B " +
                                "With(NoLock) " +
                                "On A.CrewName = B.CrewName " +
                            "Where A.OffType = 3 And A.DepotName = @DepotName and A.OffDate between @OffDateB and @OffDateE " +
                            "Order By A.OffDate";
                    }
                    else
                    {
                        sc.CommandText =
                            "Select A.OffDate, A.CrewName, " +
                                "B.WorkDays1, B.WorkDays2, B.WorkDays3, B.WorkDays4, B.WorkDays5, B.WorkDays6, B.WorkDays7, " +
                                "C.DailyLimit " +
                            "From XCRWOFF A " +
                                "With(NoLock) " +
                                "Inner Join XCREW B " +
                                "With(NoLock) " +
                                "On A.CrewName = B.CrewName " +
                                "Inner Join XCRWCAP C " +
                                "With (NoLock) On B.CrewName = C.CrewName " +
                            "Where A.OffType = 3 And A.DepotName = @DepotName and A.OffDate between @OffDateB and @OffDateE " +
                            "and " +
                            "C.MaterialType = @MaterialType " +
                            "Order By A.OffDate";

                        SqlHelper.AddWithValue(sc, "@MaterialType", inMaterialType);
                    }

                    // These three parameters are added after the query text is chosen because both
                    // texts use them; @MaterialType is added only in the branch that names it.
                    SqlHelper.AddWithValue(sc, "@OffDateB", inDateRange.From);
                    SqlHelper.AddWithValue(sc, "@OffDateE", inDateRange.To);
                    SqlHelper.AddWithValue(sc, "@DepotName", inDepotName);

                    using (SqlDataReader rs = sc.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            CrewsOffQueue crewoff = new CrewsOffQueue(rs);
                            CrewsOffQueueList.Add(crewoff);
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any failure, including a bad column type, yields an empty list, which reads the
                // same as a depot with no off days in the range.
                CrewsOffQueueList = new List<CrewsOffQueue>();
            }

            return CrewsOffQueueList;
        }

        //key = OffDate;
        public static Dictionary<Date, List<CrewsOffQueue>> GetDictionary(string inDepotName, string inMaterialType, ValueRange<Date> inDateRange)
        {
            // Groups the rows of Get by OffDate; several crews can be off on one day, so each key
            // holds a list kept in the order Get returned. Keys rely on the equality of Date, and
            // an empty or failed query gives an empty dictionary.
            Dictionary<Date, List<CrewsOffQueue>> CrewOffQueueDct = new Dictionary<Date, List<CrewsOffQueue>>();
            List<CrewsOffQueue> CrewsOffQueueList = Get(inDepotName, inMaterialType, inDateRange);
            foreach (CrewsOffQueue crewoff in CrewsOffQueueList)
            {
                if (!CrewOffQueueDct.ContainsKey(crewoff.OffDate))
                {
                    CrewOffQueueDct.Add(crewoff.OffDate, new List<CrewsOffQueue>());
                    CrewOffQueueDct[crewoff.OffDate].Add(crewoff);
                }
                else
                {
                    CrewOffQueueDct[crewoff.OffDate].Add(crewoff);
                }
            }
            return CrewOffQueueDct;
        }
    }

    /// <summary>
    /// Booked capacity for one crew on one install date and material type: the summed scheduled
    /// units next to that crew's daily limit for the material.
    /// </summary>
    public class CrewsCapQueue
    {
        public Date InstallDate { get; set; }
        public double ScheduledUnits { get; set; }
        public double DailyLimit { get; set; }
        public string MaterialType { get; set; }

        private CrewsCapQueue()
        {

        }

        /// <summary>
        /// Column order is install date, summed units, daily limit, material type; GetDouble
        /// requires the sum and the limit to come back as float, otherwise the read throws and Get
        /// returns an empty list.
        /// </summary>
        private CrewsCapQueue(SqlDataReader rs)
        {
            this.InstallDate = new Date(rs.GetString(0));
            this.ScheduledUnits = rs.GetDouble(1);
            this.DailyLimit = rs.GetDouble(2);
            this.MaterialType = rs.GetString(3);
        }

        /// <summary>
        /// Sums ScheduledUnits per install date and material type for one crew, counting only job
        /// lines with DeductCapacity = 1 whose matching XCRWCAP row has a non-zero DailyLimit.
        /// </summary>
        private static List<CrewsCapQueue> Get(string inCrewName, string inMaterialType, ValueRange<Date> inDateRange, int excludeJobID = 0)
        {
            List<CrewsCapQueue> CrewsCapQueueList = new List<CrewsCapQueue>();

            string excludeclause = "";

            try
            {
                // Same default as CrewsOffQueue.Get: 28 inclusive dates starting from a new
                // Date().
                if (inDateRange == null)
                {
                    Date rangeFrom = new Date();
                    Date rangeTo = new Date(rangeFrom).AddDays(27);
                    inDateRange = new ValueRange<Date>(rangeFrom, rangeTo);
                }

                // Zero means no exclusion; otherwise the job ID is appended as text, e.g. 42 gives
                // And A.JobID <> 42, which sits between DeductCapacity = 1 and the DailyLimit test
                // thanks to the spaces on either side.
                if (excludeJobID != 0)
                {
                    excludeclause = "And A.JobID <> " + excludeJobID.ToString();
                }

                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    // ALL drops the material filter, so one date can return a row for each
                    // material type the crew has booked that day.
                    if (inMaterialType == "ALL")
                    {
                        sc.CommandText =
                        // Returns ScheduleInstallDate, ScheduledUnits, DailyLimit for each date, in InstallDate range, for a specific Crew 
                        "Select A.ScheduledInstallDate, Sum(A.ScheduledUnits),B.DailyLimit,A.MaterialType " +
                        "From XJOBDTL A " +
                            "With (NoLock) " +
                            "Inner Join XCRWCAP B " +
                            "With (NoLock) On A.MaterialType = B.MaterialType and A.CrewName = B.CrewName " +
                        "Where A.CrewName = @CrewName " +
                            "and A.ScheduledInstallDate between @DateB And @DateE " +
                            "and A.DeductCapacity = 1 " +
                            excludeclause +
                            // skip entries with a zero daily limit
                            " AND B.DAILYLIMIT <> 0" +
                            " " +
                        "Group By A.ScheduledInstallDate, B.DailyLimit,A.MaterialType " +
                        "Order By A.ScheduledInstallDate";
                    }
                    else
                    {
                        sc.CommandText =
                        // Returns ScheduleInstallDate, ScheduledUnits, DailyLimit for each date, in InstallDate range, for a specific Crew 
                        "Select A.ScheduledInstallDate, Sum(A.ScheduledUnits),B.DailyLimit,A.MaterialType " +
                        "From XJOBDTL A " +
                            "With (NoLock) " +
                            "Inner Join XCRWCAP B " +
                            "With (NoLock) On A.MaterialType = B.MaterialType and A.CrewName = B.CrewName " +
                        "Where A.CrewName = @CrewName " +
                            "and A.MaterialType = @MaterialType " +
                            "and A.ScheduledInstallDate between @DateB And @DateE " +
                            "and A.DeductCapacity = 1 " +
                            excludeclause +
                            // skip entries with a zero daily limit
                            " AND B.DAILYLIMIT <> 0" +
                            " " +
                        "Group By A.ScheduledInstallDate, B.DailyLimit,A.MaterialType " +
                        "Order By A.ScheduledInstallDate";

                        SqlHelper.AddWithValue(sc, "@MaterialType", inMaterialType);
                    }

                    SqlHelper.AddWithValue(sc, "@DateB", inDateRange.From);
                    SqlHelper.AddWithValue(sc, "@DateE", inDateRange.To);

                    SqlHelper.AddWithValue(sc, "@CrewName", inCrewName);

                    using (SqlDataReader rs = sc.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            CrewsCapQueue CrewsCapacity = new CrewsCapQueue(rs);
                            CrewsCapQueueList.Add(CrewsCapacity);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // As in CrewsOffQueue.Get, any failure gives an empty list, the same result as a
                // crew with nothing booked in the range.
                CrewsCapQueueList = new List<CrewsCapQueue>();
            }

            return CrewsCapQueueList;
        }


        // key = InstallDate
        public static Dictionary<Date, List<CrewsCapQueue>> GetDictionary(string inCrewName, string inMaterialType, ValueRange<Date> inDateRange, int excludeJobID = 0)
        {
            // Groups capacity rows by InstallDate; a key holds several rows when the ALL query
            // returns more than one material for that date.
            Dictionary<Date, List<CrewsCapQueue>> CrewCapQueueDct = new Dictionary<Date, List<CrewsCapQueue>>();
            List<CrewsCapQueue> CrewsCapQueueList = Get(inCrewName, inMaterialType, inDateRange, excludeJobID);
            foreach (CrewsCapQueue crewCap in CrewsCapQueueList)
            {
                if (!CrewCapQueueDct.ContainsKey(crewCap.InstallDate))
                {
                    CrewCapQueueDct.Add(crewCap.InstallDate, new List<CrewsCapQueue>());
                    CrewCapQueueDct[crewCap.InstallDate].Add(crewCap);
                }
                else
                {
                    CrewCapQueueDct[crewCap.InstallDate].Add(crewCap);
                }
            }
            return CrewCapQueueDct;
        }


    }

    /// <summary>
    /// Result pair for GetTimeSlotandStatus; Status is empty when only the order header supplied
    /// the slot.
    /// </summary>
    public class TimeSlotStatusInfo
    {
        public string TimeSlot { get; set; }
        public string Status { get; set; }
    }

    public class TimeSlot
    {
        /// <summary>
        /// Tries three lookups and stops at the first that gives a non-empty slot: the earliest job
        /// header starting at or after now, then the latest job header at any date, then the slot
        /// on the order header. There is no catch here, so database errors reach the caller.
        /// </summary>
        public static TimeSlotStatusInfo GetTimeSlotandStatus(string Inv_Num)
        {

            string timeslot = "";
            string status = "";
            using (SqlCommand sc = DbLogon.SqlCommand)
            {
                // first get the timeslot and status from XjobHdr by the smallest upcoming date
                sc.CommandText =
                    "Select Top 1 B.[Slot],C.[Status] " +
                    "From XJobHdr A Join XTime B On A.[SchTimeID] = B.[TimeID] " +
                    "Join XSTATUS C On A.[JobCompleted] = C.[StatusID] " +
                    "Where Inv_Num = @P1 AND SchStartDate >= @P2  Order By SchStartDate";

                SqlHelper.AddWithValue(sc, "@P1", Inv_Num);
                // The current date is passed in the string form of Date, so SchStartDate is
                // compared against that text.
                SqlHelper.AddWithValue(sc, "@P2", Date.Now.ToString());

                using (SqlDataReader rs = sc.ExecuteReader())
                {
                    // Top 1 means this loop runs at most once and only copies the row when one
                    // exists.
                    while (rs.Read())
                    {
                        timeslot = rs.GetString(0);
                        status = rs.GetString(1);
                    }
                }
            }
            // An empty slot, whether no row matched or the matched slot text was empty, moves the
            // lookup on to the latest job header.
            if (timeslot == "")
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    // Switch to the max date, to give any past scheduling
                    sc.CommandText = "Select Top 1 B.[Slot],C.[Status] " +
                        "From XJobHdr A Join XTime B On A.[SchTimeID] = B.[TimeID] " +
                        "Join XSTATUS C On A.[JobCompleted] = C.[StatusID] " +
                        "Where Inv_Num = @P1 Order By SchStartDate Desc";
                    SqlHelper.AddWithValue(sc, "@P1", Inv_Num);
                    using (SqlDataReader rs = sc.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            timeslot = rs.GetString(0);
                            status = rs.GetString(1);
                        }
                    }
                }
            }
            // Both job header queries gave no slot, so the Header table is read; only rows whose
            // Inv_Type is a space, L, W or O qualify. Status is cleared because this query has no
            // status column.
            if (timeslot == "")
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    // Fall back to the time slot on the order header
                    sc.CommandText = "Select B.[Slot] From Header A Join XTime B On A.[TimeID] = B.[TimeID] Where A.Inv_Num = @P1 and Inv_Type In (' ','L','W','O')";
                    SqlHelper.AddWithValue(sc, "@P1", Inv_Num);
                    timeslot = SqlHelper.ExecuteScalar<string>(sc, "");
                    status = "";
                }
            }
            TimeSlotStatusInfo TimeSlotstatus = new TimeSlotStatusInfo
            {
                TimeSlot = timeslot,
                Status = status
            };
            return TimeSlotstatus;

        }
    }
}
