/*
 * Loads job summary rows for a grid. A fixed SELECT reads job headers joined to aggregated detail
 * lines, store, time slot, status and comment tables, with a filter that comes either from a find
 * object (Query) or from caller-supplied WHERE text (List). The private constructor turns each
 * reader row into a JobSummaryDataRow by column position and resolves store captions from a store
 * dictionary loaded once per call. Both entry points then pass the rows through SummarizeData,
 * which merges rows that share a job ID and install date. Any exception is logged and produces an
 * empty list instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// One grid row per job and install date. The Has* counters are integers whose default and
    /// fallback value is -1, and of these only HasNotes is filled from the query.
    /// </summary>
    public class JobSummaryDataRow: ICommunicationsCounts
    {
        /// <summary>
        /// Strings start empty, numbers at 0, dates null and the Has* counters at -1. A row built
        /// without a reader therefore has no null strings, though its dates are null.
        /// </summary>
        public JobSummaryDataRow()
        {
            JobID = 0;
            Store = 0;
            StoreName = "";
            DepotName = "";
            InvoiceNumber = "";
            PrimaryCrewName = "";
            SecondaryCrewName = "";
            CustomerName = "";
            JobName = "";
            JobAddress1 = "";
            JobAddress2 = "";
            JobCity = "";
            JobState = "";
            JobZip = "";
            JobNumber = "";
            WarehousePrep = "";
            Salesperson = "";
            JobStatus = "";
            JobStatusID = 0;
            TimeSlot = "";
            TimeID = 0;
            Track1Description = "";
            Track2Description = "";
            JobStartDate = null;
            JobCompleteDate = null;
            Note = "";
            InstallDate = null;
            DayofWeek = "";
            PrimaryQty = 0;
            PrimaryUnitCode = "";
            PrimaryMaterialType = "";
            PrimaryStyle = "";
            PrimaryLineStatus = "";
            HasNotes = -1;
            HasRemarks = -1;
            HasAttachments = -1;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = -1;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// Columns are read by ordinal, not by name, so each index must match the position of its
        /// item in BASE_QUERY's SELECT list. Chaining to this() keeps the defaults for the counters
        /// that are never read here, such as HasRemarks.
        /// </summary>
        private JobSummaryDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> instoreDCT) : this()
        {
            JobID = rs.GetInt32(0);
            Store = rs.GetInt32(1);
            // Store name is column 25 because [Store].[StoreName] comes after the coalesced time
            // slot, status and note columns in the SELECT.
            StoreName = rs.GetString(25);
            DepotName = rs.GetString(2);
            InvoiceNumber = rs.GetString(3);
            PrimaryCrewName = rs.GetString(4);
            SecondaryCrewName = rs.GetString(5);
            CustomerName = rs.GetString(6);
            JobName = rs.GetString(7);
            JobAddress1 = rs.GetString(8);
            JobAddress2 = rs.GetString(9);
            JobCity = rs.GetString(10);
            JobState = rs.GetString(11);
            JobZip = rs.GetString(12);
            JobNumber = rs.GetString(13);
            WarehousePrep = rs.GetString(14);
            Salesperson = rs.GetString(15);
            JobStatus = rs.GetString(23);
            // The typed getters do no conversion, so GetByte needs a tinyint column. Any other
            // type throws, and Query or List then returns an empty list.
            JobStatusID = rs.GetByte(16);
            // TimeSlot, JobStatus and Note come from COALESCE(...,''), so GetString does not meet
            // DBNull when the left-joined XTIME, XSTATUS or Comments row is missing.
            TimeSlot = rs.GetString(22);
            TimeID = rs.GetByte(21);
            Track1Description = rs.GetString(17);
            Track2Description = rs.GetString(18);
            // Dates are stored as strings and turned into Date values by Date.DateFromString.
            JobStartDate = Date.DateFromString(rs.GetString(19));
            JobCompleteDate = Date.DateFromString(rs.GetString(20));
            Note = rs.GetString(24);
            InstallDate = Date.DateFromString(rs.GetString(26));
            // Derived from InstallDate, so this line must stay after the InstallDate assignment.
            DayofWeek = Date.GetDayofWeek(InstallDate);
            // PrimaryQty is the ScheduledUnits total from the PrimaryQtyDetails subquery for this
            // job, install date, unit code and material type.
            PrimaryQty = rs.GetDouble(27);
            PrimaryUnitCode = rs.GetString(28);
            PrimaryMaterialType = rs.GetString(29);
            PrimaryStyle = rs.GetString(30);
            PrimaryLineStatus = rs.GetString(31);
            // Column 32 counts this job's Comments rows with FileCode '061'. It is read as an
            // object and converted with -1 as the fallback.
            HasNotes = Utilities.ConvertType(rs.GetValue(32), -1);

            // The dictionary is loaded once by the caller and shared across every row of one call,
            // so resolving a store needs no extra query per row.
            StoreDisplay storeDisplay = StoreResolver.ResolveDisplayStore(Store, instoreDCT, false);
            StoreCaptionLong = storeDisplay.StoreCaptionLong;
            StoreCaptionShort = storeDisplay.StoreCaptionShort;
        }

        public int             JobID               { get; set; }
        public int             Store               { get; set; }
        public string          StoreName           { get; set; }
        public string          DepotName           { get; set; }
        public string          InvoiceNumber       { get; set; }
        public string          PrimaryCrewName     { get; set; }
        public string          SecondaryCrewName   { get; set; }
        public string          CustomerName        { get; set; }
        public string          JobName             { get; set; }
        public string          JobAddress1         { get; set; }
        public string          JobAddress2         { get; set; }
        public string          JobCity             { get; set; }
        public string          JobState            { get; set; }
        public string          JobZip              { get; set; }
        public string          JobNumber           { get; set; }
        public string          WarehousePrep       { get; set; }
        public string          Salesperson         { get; set; }
        public string          JobStatus           { get; set; }
        public byte            JobStatusID         { get; set; }
        public string          TimeSlot            { get; set; }
        public byte            TimeID              { get; set; }
        public string          Track1Description   { get; set; }
        public string          Track2Description   { get; set; }
        public Date            JobStartDate        { get; set; }
        public Date            JobCompleteDate     { get; set; }
        public string          Note                { get; set; }
        public Date            InstallDate         { get; set; }
        public string          DayofWeek           { get; set; }
        public double          PrimaryQty          { get; set; }
        public string          PrimaryUnitCode     { get; set; }
        public string          PrimaryMaterialType { get; set; }
        public string          PrimaryStyle        { get; set; }
        public string          PrimaryLineStatus   { get; set; }
        /// <summary>
        /// The Has* setters are private, so only the constructors assign them.
        /// </summary>
        public int             HasNotes            { get; private set; }
        public int             HasRemarks          { get; private set; }
        public int             HasAttachments      { get; private set; }
        public int             HasContacts         { get; private set; }
        public int             HasPDFHistory       { get; private set; }
        public int             HasOrderTracking    { get; private set; }
        public int             HasInterofficeMail  { get; private set; }
        public string          StoreCaptionLong    { get; set; }
        public string          StoreCaptionShort   { get; set; }

        private static readonly Logger LOG                = LogManager.GetLogger(typeof(JobSummaryDataRow).FullName);
        /// <summary>
        /// Has no WHERE clause; Query lets the find object add its filter and List appends one.
        /// PrimaryQtyDetails sums ScheduledUnits only over a job's detail lines whose
        /// DeductCapacity equals that job's maximum. For example, lines with DeductCapacity 1
        /// holding 100 and 50 units of the same unit, material and date, plus a line with 0, give
        /// one row with PrimaryQty 150. Min(JobLineID) picks a representative line that
        /// FilterDetails joins for style and status, using 'TEMPORARY LINE' when no CustLine
        /// matches. Inner joins drop jobs with no qualifying lines or no Store row, and several
        /// matching comments produce one row per comment.
        /// </summary>
        private static          string BASE_QUERY =
            "SELECT " +
            "[XJOBHDR].[JobID], [XJOBHDR].[Store_Code], [XJOBHDR].[DepotName], [XJOBHDR].[Inv_Num], [XJOBHDR].[CrewName], [XJOBHDR].[SecondaryCrew],    [XJOBHDR].[Cust_Name], " +
            "[XJOBHDR].[JobName], [XJOBHDR].[JobAddress], [XJOBHDR].[JobAddress2], [XJOBHDR].[JobCity], [XJOBHDR].[JobState], [XJOBHDR].[JobZip],    [XJOBHDR].[JobNumber], " +
            "[XJOBHDR].[WarehousePrep], [XJOBHDR].[Salesperson], [XJOBHDR].[JobCompleted], [XJOBHDR].[Track1Description], [XJOBHDR].[Track2Description],    [XJOBHDR].[SchStartDate], " +
            "[XJOBHDR].[SchCompDate], [XJOBHDR].[SchTimeID],    Coalesce([XTIME].[Slot],'') AS [TimeSlot], Coalesce([XSTATUS].[Status],'') AS [JobStatus], Coalesce([Comments].[CommentBuffer],'') AS [Note], [Store].[StoreName],    " +
            "[PrimaryQtyDetails].[ScheduledInstallDate],[PrimaryQtyDetails].[PrimaryQty],[PrimaryQtyDetails].[UnitCode],[PrimaryQtyDetails].[MaterialType],[FilterDetails].[Style],[FilterDetails].[Status],    " +
            "(SELECT COUNT(*) FROM [dbo].[Comments] WITH(NOLOCK) WHERE [Comments].[RecSeqNum]=[XJOBHDR].[JobID] AND [Comments].[FileCode]='061') " +
            " FROM [XJOBHDR] " +
            "JOIN " +
            "(" +
            "     SELECT Detail.[JobID], Detail.[ScheduledInstallDate], Sum(Detail.ScheduledUnits) AS PrimaryQty, Detail.[UnitCode], Detail.[MaterialType], Min(JobLineID) as JobLineID " +
            "    FROM [XJOBDTL] Detail " +
            "    WHERE DeductCapacity = (Select Max(DeductCapacity) From XJOBDTL WHERE JOBID = Detail.JOBID)" +
            "     GROUP BY Detail.[JobID], Detail.[ScheduledInstallDate], Detail.[UnitCode], Detail.[MaterialType] " +
            ") AS [PrimaryQtyDetails] " +
            "ON [PrimaryQtyDetails].[JobID] = [XJOBHDR].[JobID] " +
            "JOIN " +
            "(" +
            "     SELECT [XJOBDTL].[JobLineID], [XJOBDTL].[ScheduledInstallDate], [XJOBDTL].[MaterialType], [XJOBDTL].[UnitCode], [XJOBDTL].[CrewName], [XJOBDTL].[InsRecCreated], " +
            "    [XJOBDTL].[DeductCapacity], [XJOBDTL].[Style], Coalesce([CustLine].[Status],'TEMPORARY LINE') AS [Status] " +
            "    FROM [XJOBDTL] LEFT OUTER JOIN [CustLine] ON  [XJOBDTL].[Inv_Num] = [CustLine].[Inv_Num] AND [XJOBDTL].[Line_Num] = [CustLine].[Line_Num] " +
            ") AS [FilterDetails] " +
            "ON [PrimaryQtyDetails].JobLineID = [FilterDetails].JobLineID " +
            "JOIN [Store] ON [Store].[Store] = [XJOBHDR].[Store_Code] " +
            "LEFT OUTER JOIN [XTIME] ON [XTIME].[TimeID] = [XJOBHDR].[SchTimeID] " +
            "LEFT OUTER JOIN [XSTATUS] ON [XSTATUS].[StatusID] = [XJOBHDR].[JobCompleted] " +
            "LEFT OUTER JOIN [Comments] ON [Comments].[RecSeqNum] = [XJOBHDR].[JobID] AND [Comments].[FileCode] = '061' ";

        /// <summary>
        /// The find object receives the command and the base text before BuildFilter(false) runs,
        /// so the filter it builds applies to this command. All rows are read before summarizing,
        /// and any failure, from connection to column cast, yields an empty list. Callers cannot
        /// tell a failure from a search with no matches.
        /// </summary>
        public static List<JobSummaryDataRow> Query(ScheduleProFind inScheduleProFind)
        {
            List<JobSummaryDataRow> retVal = new List<JobSummaryDataRow>();

            try
            {
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    // The find object keeps a reference to this command, which is disposed when
                    // the using block ends.
                    inScheduleProFind.SqlCommand = SqlCommand;
                    inScheduleProFind.SqlCommand.CommandText = BASE_QUERY;
                    inScheduleProFind.BuildFilter(false);

                    Dictionary<int, StoreDisplay> storeDCT = StoreResolver.GetStoresDct();
                    
                    using (var rs = inScheduleProFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new JobSummaryDataRow(rs, storeDCT));
                        }
                    }
                }

                // Runs after the reader and command are disposed, on the fully materialized list.
                retVal = SummarizeData(retVal);
            }
            catch (Exception ex)
            {
                LOG.Error("Job summary query failed: " + ex);
                // Throws away any rows read before the failure, so a caller never gets a partial
                // list.
                retVal = new List<JobSummaryDataRow>();
            }

            return retVal;
        }
        
        /// <summary>
        /// inFilter is appended verbatim after " WHERE ", so it must be a complete SQL condition.
        /// An empty string leaves a bare WHERE; that query fails, is logged, and returns an empty
        /// list.
        /// </summary>
        public static List<JobSummaryDataRow> List(string inFilter, bool includeNote, bool includeContact)
        {
            List<JobSummaryDataRow> retVal = new List<JobSummaryDataRow>();

            try
            {
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    SqlCommand.CommandText = BASE_QUERY + " WHERE " + inFilter;

                    // Loaded after the command text is set but before execution, once for all
                    // rows.
                    Dictionary<int, StoreDisplay> storeDCT = StoreResolver.GetStoresDct();

                    using (var rs = SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new JobSummaryDataRow(rs, storeDCT));
                        }
                    }
                }

                retVal = SummarizeData(retVal);
            }
            catch (Exception ex)
            {
                LOG.Error("Job summary list failed: " + ex);
                retVal = new List<JobSummaryDataRow>();
            }

            return retVal;
        }

        /// <summary>
        /// The data returned from the SQL actually has multiple rows for the same job/date.  This was a designed query.
        /// The find is summing the data between all Delivered, and Appt.To Be... lines.
        /// It is joined with XJOBHDR to produce info.
        /// This function will only pull a distinct data row.
        /// But each JobDataRow will have the Qty of its same data/jobID pair.
        /// </summary>
        /// <param name="inDataRows"></param>
        /// <returns></returns>
        private static List<JobSummaryDataRow> SummarizeData(List<JobSummaryDataRow> inDataRows)
        {
            // The input may hold several rows per job and date, one for each unit and material
            // group or each matching comment, and these are merged here.
            List<JobSummaryDataRow> retVal = new List<JobSummaryDataRow>();
            Dictionary<string, JobSummaryDataRow> jobSummaryDct = new Dictionary<string, JobSummaryDataRow>();

            foreach (JobSummaryDataRow rec in inDataRows)
            {
                // For job 12 the key is "12|" followed by the install date's string form. A null
                // InstallDate concatenates as empty, giving "12|", so all of a job's rows without
                // a date merge into one.
                string key = "" + rec.JobID + "|" + rec.InstallDate;

                if (jobSummaryDct.ContainsKey(key))
                {
                    // Quantities are not added together; the larger one wins. Example: rows (12,
                    // D, 40, SF) then (12, D, 60, SY) leave one row with 60 and SY. On equal
                    // quantities the earlier row's values stay.
                    if (rec.PrimaryQty > jobSummaryDct[key].PrimaryQty)
                    {
                        // This changes the first row object stored for the key. Its other fields,
                        // such as JobName or Note, remain those of the first row seen.
                        jobSummaryDct[key].PrimaryQty          = rec.PrimaryQty;
                        jobSummaryDct[key].PrimaryMaterialType = rec.PrimaryMaterialType;
                        jobSummaryDct[key].PrimaryUnitCode     = rec.PrimaryUnitCode;
                        jobSummaryDct[key].PrimaryStyle        = rec.PrimaryStyle;
                        jobSummaryDct[key].PrimaryLineStatus   = rec.PrimaryLineStatus;
                    }
                }
                else
                {
                    jobSummaryDct.Add(key, rec);
                }
            }
            // Only the dictionary values, one per key, are returned.
            retVal.AddRange(jobSummaryDct.Values);

            return retVal;
        }
    }
}
