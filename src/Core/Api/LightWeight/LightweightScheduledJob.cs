/*
 * Loads a flat, read-only summary of scheduled jobs from SQL Server and exposes it for JSON
 * serialization. The static query methods add filter clauses and parameters to BASE_QUERY, run it,
 * and pass each row to the private reader constructor. That constructor maps columns by ordinal
 * position, so the select list and the constructor must change together. The parameterless
 * constructor sets the defaults that both the JSON mapper and the reader constructor start from.
 * Jobs compare and hash by JobId alone, and any exception during a query yields an empty list
 * instead of propagating.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Core.Api.LightWeight
{
    /// <summary>
    /// Every property is opted in with JsonProperty and has a private setter, so values are set
    /// only inside this class or by Json.NET, which can write private setters on properties marked
    /// this way.
    /// </summary>
    [JsonObject]
    public class LightweightScheduledJob
    {
        //Allow object mapper to construct
        [JsonConstructor]
        private LightweightScheduledJob()
        {
            // Strings start empty and dates and times start null; the reader constructor chains
            // here, so any property it does not read keeps these values.
            JobId = 0;
            JobName = "";
            Crewname = "";
            FollowUpEmployee = "";
            InvoiceNumber = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            Telephone1 = "";
            Telephone2 = "";
            ScheduledStartDate = null;
            ScheduledCompleteDate = null;
            TimeSlot = "";
            StartTimeSlot = null;
            EndTimeSlot = null;
            // The reader constructor never sets TotalLabor, so jobs returned by the query methods
            // carry 0 here.
            TotalLabor = 0;

            // 32 matches the COALESCE default for Store in BASE_QUERY, so a job with no matching
            // Header row reads the same value as a freshly constructed object.
            Store = 32;
            CustomerName = "";
            InvoiceDate = null;
            PONumber = "";
            Salesman1 = "";
            JobStatus = "";
            Declined = false;
            ScheduledInstallDate = null;
            // The same true defaults are passed as the ConvertType fallback when these bytes are
            // read from the database.
            SkipSaturday = true;
            SkipSunday = true;
            SecondaryCrewname = "";
            LineCrewname = "";
            Cancelled = false;
            // These three flags are not assigned anywhere else in this class, so they stay false
            // unless the JSON input supplies them.
            CrewIsPrimary = false;
            CrewIsSecondary = false;
            CrewIsFollowup = false;
        }
        //Database Read
        private LightweightScheduledJob(SqlDataReader result) : this()
        {
            // Ordinals follow the select list in BASE_QUERY. For example, 22 is the header
            // H.[CrewName] and goes to Crewname, while 28 is the detail D.[CrewName] aliased
            // LineCrewName and goes to LineCrewname. Inserting a column mid-list shifts every
            // later ordinal. GetString and GetByte throw on a NULL value, so any column that is
            // not coalesced and comes back NULL makes the calling query return an empty list.
            JobId = result.GetInt32(0);
            // JobName, InvoiceNumber, CustomerName, PONumber and Salesman1 are only trimmed, while
            // the other text columns go through Utilities.EvalStringIgnoreTab.
            JobName = result.GetString(1).Trim();
            Crewname = Utilities.EvalStringIgnoreTab(result.GetString(22));
            FollowUpEmployee = Utilities.EvalStringIgnoreTab(result.GetString(23));
            InvoiceNumber = result.GetString(2).Trim();
            Address1 = Utilities.EvalStringIgnoreTab(result.GetString(3));
            Address2 = Utilities.EvalStringIgnoreTab(result.GetString(4));
            City = Utilities.EvalStringIgnoreTab(result.GetString(5));
            State = Utilities.EvalStringIgnoreTab(result.GetString(6));
            Zip = Utilities.EvalStringIgnoreTab(result.GetString(7));
            Telephone1 = Utilities.EvalStringIgnoreTab(result.GetString(8));
            Telephone2 = Utilities.EvalStringIgnoreTab(result.GetString(9));
            // Dates are read with GetString, so these columns must come back as character data for
            // Date.DateFromString to parse.
            ScheduledStartDate = Date.DateFromString(result.GetString(10));
            ScheduledCompleteDate = Date.DateFromString(result.GetString(11));
            TimeSlot = Utilities.EvalStringIgnoreTab(result.GetString(12));
            StartTimeSlot = Time.TimeOrNullFromDatabase(result.GetString(13), false);
            EndTimeSlot = Time.TimeOrNullFromDatabase(result.GetString(14), false);
            Store = result.GetInt32(15);
            CustomerName = result.GetString(16).Trim();
            InvoiceDate = Date.DateFromString(result.GetString(17));
            PONumber = result.GetString(18).Trim();
            Salesman1 = result.GetString(19).Trim();
            JobStatus = Utilities.EvalStringIgnoreTab(result.GetString(20));
            // GetByte requires tinyint columns. The COALESCE with CAST(0 AS tinyint) in BASE_QUERY
            // keeps Declined and Cancelled non-null tinyints, but SkipSat and SkipSun at 25 and 26
            // are not coalesced.
            Declined = Utilities.ConvertType(result.GetByte(21), false);
            ScheduledInstallDate = Date.DateFromString(result.GetString(24));
            SkipSaturday = Utilities.ConvertType(result.GetByte(25), true);
            SkipSunday = Utilities.ConvertType(result.GetByte(26), true);
            SecondaryCrewname = Utilities.EvalStringIgnoreTab(result.GetString(27));
            LineCrewname = Utilities.EvalStringIgnoreTab(result.GetString(28));
            Cancelled = Utilities.ConvertType(result.GetByte(29), false);
        }



        [JsonProperty]
        public int JobId { get; private set; }

        [JsonProperty]
        public string JobName { get; private set; }

        [JsonProperty]
        public string Crewname { get; private set; }

        [JsonProperty]
        public string SecondaryCrewname { get; private set; }

        [JsonProperty]
        public string LineCrewname { get; private set; }

        [JsonProperty]
        public string FollowUpEmployee { get; private set; }

        [JsonProperty]
        public bool CrewIsPrimary { get; private set; }

        [JsonProperty]
        public bool CrewIsSecondary { get; private set; }

        [JsonProperty]
        public bool CrewIsFollowup { get; private set; }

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
        public Date ScheduledStartDate { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ScheduledCompleteDate { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time StartTimeSlot { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time EndTimeSlot { get; private set; }

        [JsonProperty]
        public double TotalLabor { get; private set; }

        [JsonProperty]
        public string TimeSlot { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; private set; }

        [JsonProperty]
        public int Store { get; private set; }

        [JsonProperty]
        public string CustomerName { get; private set; }

        [JsonProperty]
        public string PONumber { get; private set; }

        [JsonProperty]
        public string Salesman1 { get; private set; }

        [JsonProperty]
        public string JobStatus { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ScheduledInstallDate { get; private set; }

        [JsonProperty]
        public bool Declined { get; private set; }

        [JsonProperty]
        public bool Cancelled { get; private set; }

        [JsonProperty]
        public bool SkipSaturday { get; private set; }

        [JsonProperty]
        public bool SkipSunday { get; private set; }


        /// <summary>
        /// Returns only the job name, without JobId.
        /// </summary>
        public override string ToString()
        {
            return JobName;
        }

        public override bool Equals(object obj)
        {
            // Equality uses JobId alone. SELECT DISTINCT can still return several rows for one
            // JobId when detail lines differ in line crew or install date. Those rows compare
            // equal, so a HashSet or Distinct() keeps only the first one it sees.
            return obj != null && obj is LightweightScheduledJob && ((LightweightScheduledJob)obj).JobId == JobId;
        }

        public override int GetHashCode()
        {
            return JobId.GetHashCode();
        }
        /// <summary>
        /// The trailing "WHERE 1=1 " lets every filter clause begin with "AND " and end with a
        /// space. The inner JOINs on XTIME and XSTATUS drop jobs whose header has no matching time
        /// slot or status row. Header is outer-joined, and its columns get COALESCE defaults
        /// instead.
        /// </summary>
        public static string BASE_QUERY = "SELECT DISTINCT D.[JobID]," +
                                          "H.[JobName],H.[Inv_Num],H.[JobAddress],H.[JobAddress2], H.[JobCity],H.[JobState],H.[JobZip],H.[Telephone1],H.[Telephone2],H.[SchStartDate],H.[SchCompDate],X.[Slot],X.[StartTime],X.[EndTime]," +
                                          "COALESCE(E.[Store], 32) AS[Store],COALESCE(E.[Cust_Name], '') AS [Cust_Name],COALESCE(E.[Inv_Date], '') AS [Inv_Date],COALESCE(E.[LongPONum], '') AS [LongPONum],COALESCE(E.[Salesman1], '') AS [Salesman1],XS.[Status] AS [JobStatus]," +
                                          "COALESCE(H.[IPM_IsDeclined], CAST(0 AS tinyint)) AS [Declined],COALESCE(H.[CrewName], '') AS [CrewName], COALESCE(H.[FollowUpEmployee], '') AS [FollowUpEmployee],D.[ScheduledInstallDate],H.[SkipSat],H.[SkipSun],H.[SecondaryCrew],D.[CrewName] AS [LineCrewName],COALESCE(H.[Cancelled], CAST(0 AS tinyint)) AS [Cancelled] " +
                                          "FROM [dbo].[XJOBDTL] D WITH(NOLOCK) " +
                                          "LEFT OUTER JOIN [dbo].[XJOBHDR] H WITH(NOLOCK) ON D.JobID=H.JobID " +
                                          "LEFT OUTER JOIN [dbo].[Header] E WITH(NOLOCK) ON H.[Inv_Num]= E.[Inv_Num] " +
                                          "JOIN [dbo].[XTIME] X WITH(NOLOCK) ON X.[TimeID]=H.[SchTimeID] " +
                                          "JOIN [dbo].[XSTATUS] XS WITH(NOLOCK) ON XS.[StatusID]=H.[JobCompleted] " +
                                          "WHERE 1=1 ";

        /// <summary>
        /// Used only by QueryUnassignedJobs.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(LightweightScheduledJob).FullName);

        /// <summary>
        /// Gets lightweight scheduled job data
        /// </summary>
        /// <param name="crews">If crews are provided, only jobs where one of them is the line, primary, secondary or follow-up crew will be included; pass null or an empty list to only include jobs with no line crew</param>
        /// <param name="secondaryCrews">If crews are provided, only jobs assigned to one of them as a secondary crew will be included</param>
        /// <param name="followUpCrew">If crew is provided, only jobs assigned to that as a follow-up crew will be included</param>
        /// <param name="jobStartDate">If provided, only jobs scheduled to start or be installed on or after this date will be included</param>
        /// <param name="jobEndDate">If provided, only jobs scheduled to complete or be installed on or before this date will be included</param>
        public static List<LightweightScheduledJob> Query(List<string> crews, List<string> secondaryCrews, string followUpCrew, Date jobStartDate, Date jobEndDate)
        {
            // Filters are ANDed together in this order: crews, secondary crews, follow-up crew,
            // start date, end date, then the ORDER BY clause.
            List<LightweightScheduledJob> result = new List<LightweightScheduledJob>();
            try
            {
                using (SqlCommand Cmd = DbLogon.SqlCommand)
                {
                    Cmd.CommandText = BASE_QUERY;
                    // A null or empty list narrows the result to jobs whose line crew is the empty
                    // string. A non-empty list whose entries are all blank instead adds no crew
                    // filter at all, because newCrews ends up empty and neither branch appends a
                    // clause.
                    if (crews != null && crews.Count > 0)
                    {
                        List<string> newCrews = new List<string>();
                        foreach (string crew in crews)
                        {
                            if (!string.IsNullOrWhiteSpace(crew))
                            {
                                // Blank entries are dropped before numbering, so parameter names
                                // stay contiguous from 1 even when input entries are skipped.
                                newCrews.Add(Utilities.EvalStringIgnoreTab(crew));
                            }
                        }
                        if (newCrews.Count > 0)
                        {
                            // One crew uses the plain @Crew parameter; two or more get numbered
                            // parameters inside one parenthesized OR group.
                            if (newCrews.Count == 1)
                            {
                                Cmd.CommandText += "AND (D.[CrewName]=@Crew OR H.[CrewName]=@Crew OR H.[SecondaryCrew]=@Crew OR H.[FollowUpEmployee]=@Crew) ";
                                SqlHelper.AddWithValue(Cmd, "@Crew", newCrews[0]);
                            }
                            else
                            {
                                // For ["A","B"] this builds "AND ((D.[CrewName]=@Crew1 OR ... ) OR
                                // (D.[CrewName]=@Crew2 OR ... ) ) " with @Crew1=A and @Crew2=B, so
                                // a job matches if either crew fills any of its four crew columns.
                                int index = 1;

                                Cmd.CommandText += "AND (";
                                foreach (string crew in newCrews)
                                {
                                    if (index == 1)
                                    {
                                        Cmd.CommandText += "(D.[CrewName]=@Crew" + index + " OR H.[CrewName]=@Crew" + index + " OR H.[SecondaryCrew]=@Crew" + index + " OR H.[FollowUpEmployee]=@Crew" + index + ") ";
                                    }
                                    else
                                    {
                                        Cmd.CommandText += "OR (D.[CrewName]=@Crew" + index + " OR H.[CrewName]=@Crew" + index + " OR H.[SecondaryCrew]=@Crew" + index + " OR H.[FollowUpEmployee]=@Crew" + index + ") ";
                                    }
                                    SqlHelper.AddWithValue(Cmd, "@Crew" + index, crew);
                                    index++;
                                }
                                Cmd.CommandText += ") ";
                            }
                        }
                    }
                    else
                    {
                        // Matches only the literal empty string, so a detail row whose CrewName is
                        // NULL does not pass this filter.
                        Cmd.CommandText += "AND (D.[CrewName]='') ";
                    }

                    // This clause is ANDed with the crew clause above, so a job must satisfy both.
                    // For example, crews ["A"] with secondaryCrews ["B"] keeps only jobs where A
                    // fills some crew column and B is the secondary crew.
                    if (secondaryCrews != null && secondaryCrews.Count > 0)
                    {
                        List<string> newSecondaryCrews = new List<string>();
                        foreach (string crew in secondaryCrews)
                        {
                            if (!string.IsNullOrWhiteSpace(crew))
                            {
                                newSecondaryCrews.Add(Utilities.EvalStringIgnoreTab(crew));
                            }
                        }
                        if (newSecondaryCrews.Count > 0)
                        {
                            if (newSecondaryCrews.Count == 1)
                            {
                                Cmd.CommandText += "AND (H.[SecondaryCrew]=@SCrew) ";
                                SqlHelper.AddWithValue(Cmd, "@SCrew", newSecondaryCrews[0]);
                            }
                            else
                            {
                                int index = 1;
                                Cmd.CommandText += "AND (";
                                foreach (string crew in newSecondaryCrews)
                                {
                                    if (index == 1)
                                    {
                                        Cmd.CommandText += "H.[SecondaryCrew]=@SCrew" + index + " ";
                                    }
                                    else
                                    {
                                        Cmd.CommandText += "OR H.[SecondaryCrew]=@SCrew" + index + " ";
                                    }
                                    SqlHelper.AddWithValue(Cmd, "@SCrew" + index, crew);
                                    index++;
                                }
                                Cmd.CommandText += ") ";
                            }
                        }
                    }
                    // Unlike the crew lists, this value is neither whitespace-checked nor passed
                    // through EvalStringIgnoreTab. A string of spaces is a non-zero length, so it
                    // still adds a filter.
                    if (followUpCrew != null && followUpCrew.Length > 0)
                    {
                        Cmd.CommandText += "AND H.[FollowUpEmployee]=@FCrew ";
                        SqlHelper.AddWithValue(Cmd, "@FCrew", followUpCrew);
                    }


                    // Each date check passes if either the header date or the line install date
                    // qualifies. For example, with start date S, a job whose SchStartDate is
                    // before S but whose ScheduledInstallDate is on or after S is included. The
                    // start and end checks are independent, so different columns can satisfy each.
                    if (jobStartDate != null)
                    {
                        Cmd.CommandText += "AND (H.[SchStartDate]>=@StartDate OR D.[ScheduledInstallDate]>=@StartDate) ";
                        SqlHelper.AddWithValue(Cmd, "@StartDate", jobStartDate);
                    }
                    if (jobEndDate != null)
                    {
                        Cmd.CommandText += "AND (H.[SchCompDate]<=@EndDate OR D.[ScheduledInstallDate]<=@EndDate) ";
                        SqlHelper.AddWithValue(Cmd, "@EndDate", jobEndDate);
                    }

                    // Appended after all filters, because no AND clause may follow ORDER BY.
                    Cmd.CommandText += "ORDER BY D.[ScheduledInstallDate] ASC";

                    // Each row becomes one object, in install-date order, with no merging of rows
                    // that share a JobId.
                    using (SqlDataReader Result = Cmd.ExecuteReader())
                    {
                        while (Result.Read())
                        {
                            result.Add(new LightweightScheduledJob(Result));
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any exception while building, executing or reading replaces rows already read
                // with an empty list. Callers therefore cannot tell a failure from a query with no
                // matches.
                result = new List<LightweightScheduledJob>();
            }
            return result;
        }

        /// <summary>
        /// Always requires an empty line crew, and each flag widens that same OR group. With both
        /// flags true the clause is "AND (D.[CrewName]=''  OR H.[SecondaryCrew]=''  OR
        /// H.[FollowUpEmployee]='' ) ", so a job assigned on the line but lacking a secondary crew
        /// is included. The date filters work exactly as in Query.
        /// </summary>
        public static List<LightweightScheduledJob> QueryUnassignedJobs(bool includeSecondaryUnassigned, bool includeFollowUpCrewUnassigned, Date jobStartDate, Date jobEndDate)
        {
            List<LightweightScheduledJob> result = new List<LightweightScheduledJob>();
            try
            {
                using (SqlCommand Cmd = DbLogon.SqlCommand)
                {
                    Cmd.CommandText = BASE_QUERY + "AND (D.[CrewName]='' ";
                    if (includeSecondaryUnassigned)
                    {
                        Cmd.CommandText += " OR H.[SecondaryCrew]='' ";
                    }
                    if(includeFollowUpCrewUnassigned)
                    {
                        Cmd.CommandText += " OR H.[FollowUpEmployee]='' ";
                    }
                    Cmd.CommandText += ") ";

                    if (jobStartDate != null)
                    {
                        Cmd.CommandText += "AND (H.[SchStartDate]>=@StartDate OR D.[ScheduledInstallDate]>=@StartDate) ";
                        SqlHelper.AddWithValue(Cmd, "@StartDate", jobStartDate);
                    }
                    if (jobEndDate != null)
                    {
                        Cmd.CommandText += "AND (H.[SchCompDate]<=@EndDate OR D.[ScheduledInstallDate]<=@EndDate) ";
                        SqlHelper.AddWithValue(Cmd, "@EndDate", jobEndDate);
                    }

                    Cmd.CommandText += "ORDER BY D.[ScheduledInstallDate] ASC";
                    // Writes the finished command to the log at Error level before it runs, and
                    // the row count after reading. Both entries are written on every successful
                    // call.
                    LOG.Error<SqlCommand>("SQL error: ", Cmd);
                    int rowCount = 0;

                    using (SqlDataReader Result = Cmd.ExecuteReader())
                    {
                        while (Result.Read())
                        {
                            result.Add(new LightweightScheduledJob(Result));
                            rowCount++;
                        }
                    }
                    LOG.Error("row count: {0}", rowCount);
                }

            }
            catch (Exception)
            {
                // As in Query, a failure returns an empty list and discards any rows already read.
                // If the exception happens after the command is logged, the row count entry is not
                // written.
                result = new List<LightweightScheduledJob>();
            }
            return result;
        }
    }
}
