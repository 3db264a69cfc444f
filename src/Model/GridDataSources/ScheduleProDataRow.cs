/*
 * Builds the rows of the Schedule Pro job grid. List gives the ScheduleProFind a new command
 * holding BASE_QUERY, has the find build its filter, loads the store dictionary once, then reads
 * every result record into a ScheduleProDataRow through the reader constructor. That constructor
 * maps columns by ordinal and fills derived values: job status from the completion code, time slot
 * names from the time IDs, and store captions from the dictionary. The parameterless constructor
 * instead gives the same properties empty strings, false, zero or null. Any failure while listing
 * is logged and produces an empty list.
 */
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Zenlavo.Model.GridDataSources
{
    //--- This class is used for the ScheduleProGrid. Supress Warnings that they are missing comments.
    #pragma warning disable CS1591
    public class ScheduleProDataRow
    {
        /// <summary>
        /// Logging object for this class.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ScheduleProDataRow).FullName);

        /// <summary>
        /// Columns are read by ordinal, so inserting one shifts every later index. JobCompleted is
        /// selected at both 7 and 8, and 60 ([Header].[CustSeqNum]) and 61 ([Customer].[EMail]) are
        /// not read. The subqueries at 62 to 64 count comments: those on the job with FileCode
        /// '061', and those on the Header row with FileCode '072' when NoOrder is 2 or '003'
        /// otherwise, split by AddlInfo 'IC' or ''. XJOBDTL is joined but none of its columns are
        /// selected, so DISTINCT folds the repeated header row that each detail line produces into
        /// one row. The inner join drops jobs that have no Header with the same Inv_Num and job
        /// name.
        /// </summary>
        private static string BASE_QUERY = "Select DISTINCT " +
            "[XJOBHDR].[JobID],[XJOBHDR].[Store_Code],[XJOBHDR].[NoCrew],[XJOBHDR].[DepotName],[XJOBHDR].[CrewName], " +
            "[XJOBHDR].[SecondaryCrew],[XJOBHDR].[WarehousePrep],[XJOBHDR].[JobCompleted], [XJOBHDR].[JobCompleted], " +
            "[XJOBHDR].[FollowUpEmployee],[XJOBHDR].[FollowUpDescription], [XJOBHDR].[Track1Description]," +
            "[XJOBHDR].[Track2Description],[XJOBHDR].[UserChoice1], [XJOBHDR].[UserChoice2],[XJOBHDR].[Occupied]," +
            "[XJOBHDR].[PreWalkDate],[XJOBHDR].[Cancelled],[XJOBHDR].[SchStartDate],[XJOBHDR].[SchCompDate],[XJOBHDR].[SchTimeID], " +
            "[XJOBHDR].[ActualStartDate],[XJOBHDR].[ActualCompDate],[XJOBHDR].[ActTimeID]," +
            "[XJOBHDR].[Stop],[XJOBHDR].[SkipSat],[XJOBHDR].[SkipSun],[XJOBHDR].[SkipDayOff]," +
            "[XJOBHDR].[DateEntered],[XJOBHDR].[TimeEntered],[XJOBHDR].[ScheduledBy], " +
            "[XJOBHDR].[EditDate],[XJOBHDR].[EditTime],[XJOBHDR].[EditBy],[XJOBHDR].[EditReason]," +
            "[XJOBHDR].[NoOrder],[XJOBHDR].[Inv_Num],[XJOBHDR].[Reference],[XJOBHDR].[Cust_Name],[XJOBHDR].[Salesperson]," +
            "[XJOBHDR].[JobNumber], " +
            "[XJOBHDR].[JobName],[XJOBHDR].[JobAddress],[XJOBHDR].[JobAddress2],[XJOBHDR].[JobCity]," +
            "[XJOBHDR].[JobState],[XJOBHDR].[JobZip],[XJOBHDR].[Telephone1],[XJOBHDR].[Telephone2]," +
            "[XJOBHDR].[Phase],[XJOBHDR].[Tract], " +
            "[XJOBHDR].[Block],[XJOBHDR].[Lot]," +
            "[Header].[Cust_Name],[Header].[Cust_Addr1],[Header].[Cust_Addr2],[Header].[Cust_City]," +
            "[Header].[Cust_State],[Header].[Cust_Zip],[Header].[Email],[Header].[CustSeqNum], [Customer].[EMail], " +
            "(Select Count(*) From [Comments] Where [XJOBHDR].[JobID] = [Comments].[RecSeqNum] AND [Comments].[FileCode] = '061'), " +
            "(Select Count(*) From [Comments] Where [Header].[SeqNum] = [Comments].[RecSeqNum] AND [Comments].[FileCode] = " +
            "Case When [XJOBHDR].[NoOrder]=2 Then '072' Else '003' End AND [Comments].[AddlInfo] = 'IC'), " +
            "(Select Count(*) From [Comments] Where [Header].[SeqNum] = [Comments].[RecSeqNum] AND [Comments].[FileCode] = " +
            "Case When [XJOBHDR].[NoOrder]=2 Then '072' Else '003' End AND [Comments].[AddlInfo] = ''), " +
            "[XJOBHDR].[InsertedBy],[XJOBHDR].[InsertedDateTime],[XJOBHDR].[LastChangedBy],[XJOBHDR].[LastChangedDateTime] " +
            "FROM [dbo].[XJOBHDR] " +
            "LEFT JOIN [XJOBDTL] ON [XJOBHDR].[JobID] = [XJOBDTL].[JobID] " +
            "JOIN [Header] ON [XJOBHDR].[Inv_Num] = [Header].[Inv_Num] AND [XJOBHDR].[JobName] = [Header].[Job_Name] "+
            "LEFT JOIN [Customer] ON [Header].[CustSeqNum] = [Customer].[SeqNum] ";
        
        // Public Properties to be shown in grid.

        public int JobID { get; internal set; }
        /// <summary>
        /// Holds the raw Store_Code, and StoreCaptionLong and StoreCaptionShort hold its resolved
        /// display text.
        /// </summary>
        public int Store { get; set; }
        public bool NoCrew { get; set; }
        public string DepotName { get; set; }
        public string CrewName { get; set; }
        public string SecondaryCrew { get; set; }
        public string WarehousePrep { get; set; }
        public byte JobCompleted { get; set; }
        /// <summary>
        /// Is derived from JobCompleted by ScheduleProJob.GetJobStatus and is not read from the
        /// database.
        /// </summary>
        public string JobStatus { get; set; }      
        public string FollowUpEmployee { get; set; }
        public string FollowUpDescription { get; set; }
        public string Track1Description { get; set; }
        public string Track2Description { get; set; }
        public bool UserChoice1 { get; set; }
        public bool UserChoice2 { get; set; }
        public bool Occupied { get; set; }
        public Date PreWalkDate { get; set; }
        public bool Cancelled { get; set; }
        public Date ScheduleStartDate { get; set; }
        public Date ScheduleCompleteDate { get; set; }
        public byte ScheduleTimeID { get; set; }
        /// <summary>
        /// Is the name of ScheduleTimeID from ScheduleProJob.GetTimeSlotName, and ActualTimeSlot is
        /// filled the same way from ActualTimeID.
        /// </summary>
        public string ScheduleTimeSlot { get; set; }
        public Date ActualStartDate { get; set; }
        public Date ActualCompDate { get; set; }
        public byte ActualTimeID { get; set; }
        public string ActualTimeSlot { get; set; }
        public string Stop { get; set; }
        public bool SkipSaturday { get; set; }
        public bool SkipSunday { get; set; }
        public bool SkipDayOff { get; set; }
        public Date DateEntered { get; set; }
        public Time TimeEntered { get; set; }
        public string ScheduledBy { get; set; }
        public Date EditDate { get; set; }
        public Time EditTime { get; set; }
        public string EditBy { get; set; }
        public string EditReason { get; set; }
        public string InsertedBy { get; set; }
        public DateTime? InsertedDateTime { get; set; }
        public string LastChangedBy { get; set; }
        public DateTime? LastChangedDateTime { get; set; }
        public byte NoOrder { get; set; }
        public string OrderNumber { get; set; }
        public string Reference { get; set; }
        public string CustomerName { get; set; }
        public string Salesperson { get; set; }
        public string JobNumber { get; set; }
        public string JobName { get; set; }
        public string JobAddress { get; set; }
        public string JobAddress2 { get; set; }
        public string JobCity { get; set; }
        public string JobState { get; set; }
        public string JobZip { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public string Phase { get; set; }
        public string Tract { get; set; }
        public string Block { get; set; }
        public string Lot { get; set; }
        /// <summary>
        /// The SoldTo fields come from the order's Header row, and SoldToEmail comes from
        /// [Header].[Email] rather than from the customer record.
        /// </summary>
        public string SoldToName { get; set; }
        public string SoldToAddress1 { get; set; }
        public string SoldToAddress2 { get; set; }
        public string SoldToState { get; set; }
        public string SoldToCity { get; set; }
        public string SoldToZip { get; set; }
        public string SoldToEmail { get; set; }
        /// <summary>
        /// These three flags come from the comment counts in the query, so the grid can mark notes
        /// without loading any comments.
        /// </summary>
        public bool HasNote { get; set; }
        public bool HasNoteOEInternal { get; set; }
        public bool HasNoteOECustom { get; set; }
        public bool HasMapTag { get; set; }
        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Gives every string property "" and every date, time and nullable timestamp null, so a
        /// blank row holds no null strings, and JobID stays 0.
        /// </summary>
        public ScheduleProDataRow()
        {
            Store = 0;
            NoCrew = false;
            DepotName = "";
            CrewName = "";
            SecondaryCrew = "";
            WarehousePrep = "";
            JobCompleted = 0;
            JobStatus = "";
            FollowUpEmployee = "";
            FollowUpDescription = "";
            Track1Description = "";
            Track2Description = "";
            UserChoice1 = false;
            UserChoice2 = false;
            Occupied = false;
            PreWalkDate = null;
            Cancelled = false;
            ScheduleStartDate = null;
            ScheduleCompleteDate = null;
            ScheduleTimeID = 0;
            ScheduleTimeSlot = "";
            ActualStartDate = null;
            ActualCompDate = null;
            ActualTimeID = 0;
            ActualTimeSlot = "";
            Stop = "";
            SkipSaturday = false;
            SkipSunday = false;
            SkipDayOff = false;
            DateEntered = null;
            TimeEntered = null;
            ScheduledBy = "";
            EditDate = null;
            EditTime = null;
            EditBy = "";
            EditReason = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            NoOrder = 0;
            OrderNumber = "";
            Reference = "";
            CustomerName = "";
            Salesperson = "";
            JobNumber = "";
            JobName = "";
            JobAddress = "";
            JobAddress2 = "";
            JobCity = "";
            JobState = "";
            JobZip = "";
            Telephone1 = "";
            Telephone2 = "";
            Phase = "";
            Tract = "";
            Block = "";
            Lot = "";
            SoldToName = "";
            SoldToAddress1 = "";
            SoldToAddress2 = "";
            SoldToCity= "";
            SoldToState = "";
            SoldToZip = "";
            SoldToEmail = "";
            HasNote = false;
            HasNoteOEInternal = false;
            HasNoteOECustom = false;
            HasMapTag = false;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// Fills one row from the reader's current record, so the caller must have called Read and
        /// got true. inStoreDCT is passed to StoreResolver to turn the store code into captions.
        /// </summary>
        public ScheduleProDataRow(SqlDataReader rs, Dictionary<int, Model.Types.StoreDisplay> inStoreDCT)
        {
            JobID = rs.GetInt32(0);
            Store = rs.GetInt32(1);
            NoCrew = Utilities.ConvertType<bool>(rs.GetByte(2), false);
            DepotName = rs.GetString(3);
            CrewName = rs.GetString(4);
            SecondaryCrew = rs.GetString(5);
            WarehousePrep = rs.GetString(6);
            JobCompleted = rs.GetByte(7);
            // Each derived value is computed right after its source is read: the status here, and
            // the time slot names after the two time IDs.
            JobStatus = ScheduleProJob.GetJobStatus(JobCompleted);
            // Ordinal 8 holds the repeated JobCompleted column and is skipped.
            FollowUpEmployee = rs.GetString(9);
            FollowUpDescription = rs.GetString(10);
            Track1Description = rs.GetString(11);
            Track2Description = rs.GetString(12);
            UserChoice1 = Utilities.ConvertType<bool>(rs.GetByte(13), false);
            UserChoice2 = Utilities.ConvertType<bool>(rs.GetByte(14), false);
            Occupied = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            // Dates are stored as strings and parsed by Date.DateFromString, and the entered and
            // edit times use Time.TimeOrNullFromDatabase.
            PreWalkDate = Date.DateFromString(rs.GetString(16));
            Cancelled = Utilities.ConvertType<bool>(rs.GetByte(17), false);
            ScheduleStartDate = Date.DateFromString(rs.GetString(18));
            ScheduleCompleteDate = Date.DateFromString(rs.GetString(19));
            ScheduleTimeID = rs.GetByte(20);
            ScheduleTimeSlot = ScheduleProJob.GetTimeSlotName(ScheduleTimeID);
            ActualStartDate = Date.DateFromString(rs.GetString(21));
            ActualCompDate = Date.DateFromString(rs.GetString(22));
            ActualTimeID = rs.GetByte(23);
            ActualTimeSlot = ScheduleProJob.GetTimeSlotName(ActualTimeID);
            Stop = rs.GetString(24);
            SkipSaturday = Utilities.ConvertType<bool>(rs.GetByte(25), false);
            SkipSunday = Utilities.ConvertType<bool>(rs.GetByte(26), false);
            SkipDayOff = Utilities.ConvertType<bool>(rs.GetByte(27), false);
            DateEntered = Date.DateFromString(rs.GetString(28));
            TimeEntered = Time.TimeOrNullFromDatabase(rs.GetString(29));
            ScheduledBy = rs.GetString(30);
            EditDate = Date.DateFromString(rs.GetString(31));
            EditTime = Time.TimeOrNullFromDatabase(rs.GetString(32));
            EditBy = rs.GetString(33);
            EditReason = rs.GetString(34);
            NoOrder = rs.GetByte(35);
            OrderNumber = rs.GetString(36);
            Reference = rs.GetString(37);
            CustomerName = rs.GetString(38);
            Salesperson = rs.GetString(39); ;
            JobNumber = rs.GetString(40);
            JobName = rs.GetString(41);
            JobAddress = rs.GetString(42);
            JobAddress2 = rs.GetString(43);
            JobCity = rs.GetString(44);
            JobState = rs.GetString(45);
            JobZip = rs.GetString(46);
            Telephone1 = rs.GetString(47);
            Telephone2 = rs.GetString(48);
            Phase = rs.GetString(49);
            Tract = rs.GetString(50);
            Block = rs.GetString(51);
            Lot = rs.GetString(52);
            // Ordinals 53 to 59 are Header's customer columns. SoldToCity is read from 56 and
            // SoldToState from 57, matching Cust_City before Cust_State in the query even though
            // the properties are declared in the other order.
            SoldToName = rs.GetString(53);
            SoldToAddress1 = rs.GetString(54);
            SoldToAddress2 = rs.GetString(55);
            SoldToCity = rs.GetString(56);
            SoldToState = rs.GetString(57);
            SoldToZip = rs.GetString(58);
            SoldToEmail = rs.GetString(59);
            // Ordinals 60 and 61 are skipped, and 62 to 64 are the comment counts, read with
            // GetInt32 because COUNT(*) yields int.
            HasNote = Utilities.ConvertType<bool>(rs.GetInt32(62), false);
            HasNoteOEInternal = Utilities.ConvertType<bool>(rs.GetInt32(63), false);
            HasNoteOECustom = Utilities.ConvertType<bool>(rs.GetInt32(64), false);
            InsertedBy = rs.GetString(65);
            // The two audit timestamps are read through SqlHelper.GetNullableDate into DateTime?
            // properties.
            InsertedDateTime = SqlHelper.GetNullableDate(rs, 66);
            LastChangedBy = rs.GetString(67);
            LastChangedDateTime = SqlHelper.GetNullableDate(rs, 68);
            //--- Resolve the store.
            Types.StoreDisplay tStore = Resolvers.StoreResolver.ResolveDisplayStore(Store, inStoreDCT, false);
            // The captions come from the StoreDisplay that StoreResolver.ResolveDisplayStore
            // returned for this row's store code.
            StoreCaptionLong = tStore.StoreCaptionLong;
            StoreCaptionShort = tStore.StoreCaptionShort;
        }

        /// <summary>
        /// Takes the find object to retrieve a list of objects from the database.
        /// </summary>
        /// <param name="scheduleProFind"></param>
        /// <returns></returns>
        public static List<ScheduleProDataRow> List(ScheduleProFind scheduleProFind)
        {
            var returnValue = new List<ScheduleProDataRow>();

            try
            {
                // The command from DbLogon.SqlCommand is disposed when this block ends.
                using (var cmd = DbLogon.SqlCommand)
                {
                    //--- Setup the find command with sql command.
                    scheduleProFind.SqlCommand = cmd;
                    // The query text must be set before BuildFilter(false) is called on the same
                    // command.
                    scheduleProFind.SqlCommand.CommandText = BASE_QUERY;
                    scheduleProFind.BuildFilter(false);
                    cmd.DumpSqlCommand(false);
                    //--- Pre-Load the store logic.
                    var storesDCT = StoreResolver.GetStoresDct();                    
                    //--- Execute command retrieving the job rows.
                    using (var rs = scheduleProFind.SqlCommand.ExecuteReader())
                    {
                        // Every row shares storesDCT, which is fetched once before the reader
                        // opens, so no row loads the stores itself.
                        while (rs.Read())
                        {
                            returnValue.Add(new ScheduleProDataRow(rs, storesDCT));
                        }
                    }
                }
            }
            catch (Exception tEx)
            {
                LOG.Error(tEx);
                // Replacing the list discards any rows read before the failure, so the caller gets
                // an empty list both when nothing matches and when reading fails.
                returnValue = new List<ScheduleProDataRow>();
            }

            return returnValue;
        }
    }


}
