/*
 * Builds the SQL filter for scheduled-job searches over XJOBHDR headers and their XJobDtl lines,
 * choosing clauses by ScheduleProFindType. ApplyFilters adds header clauses through the base
 * helpers or by appending text and parameters to SqlCommand. Criteria on detail lines are appended
 * straight to the command for the provider-record, grid and report types. For the other types they
 * are collected in responsibilityLinesFilters and emitted at the end as one JobID IN subquery on
 * XJobDtl, built with BuildFilterString and BuildCommaDelimitedList. Reset runs in the constructor
 * and puts every criterion into its no-filter state.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Date = Zenlavo.Model.Types.Date;

namespace Zenlavo.Model.Find
{
    public class ScheduleProFind : AbstractFindFilter
    {
        public ScheduleProFind() : base("rf_fv_xScheduledJobs", "[XJOBHDR].[JobID]", "SP")
        {
            Reset();
        }

        /// <summary>
        /// Same header key column that the constructor passes to the base class.
        /// </summary>
        protected override string RefreshListColumn => "[XJOBHDR].[JobID]";

        public List<int> Stores { get; set; }

        public List<string> JobTypes { get; set; }

        public List<int> JobStatusID { get; set; }

        public ValueRange<Date> ScheduledDate { get; set; }

        public ValueRange<Date> LineInstallDate { get; set; }

        public List<string> DepotName { get; set; }

        public List<string> CrewName { get; set; }

        public List<string> SecondaryCrew { get; set; }

        public string FollowUpEmployee { get; set; }

        public string Track1Description { get; set; }

        public string Track2Description { get; set; }

        public string JobCity { get; set; }

        public ValueRange<string> JobZipRange { get; set; }

        public int? TimeSlotID { get; set; }

        public string OrderNumber { get; set; }

        public string CustomerName { get; set; }

        public string Salesperson { get; set; }

        public string JobNumber { get; set; }

        public ScheduleProFindType ScheduleProFindType { get; set; }

        public ScheduleProChoiceOptions UserChoice1 { get; set; }

        public ScheduleProChoiceOptions UserChoice2 { get; set; }

        public ScheduleProChoiceOptions Occupied { get; set; }

        public ScheduleProProviderRecordsCreated ProviderRecordsCreated { get; set; }

        public ScheduleProTemporaryLines TemporaryLines { get; set; }

        public bool CancelledOnHoldJobs { get; set; }

        public bool DeductCapacityLineOnly { get; set; }

        public string OrderWithRemarkType { get; set; }

        public ValueRange<Date> JobsInsertedEditedDateRange { get; set; }

        public ScheduleProDatesApplyTo InsertedUpdatedFlag { get; set; }

        /// <summary>
        /// Holds a JobsShowCrewsID value as an int; only the WeeklyGrid crew branch reads it.
        /// </summary>
        public int ShowJobsShowCrewsID { get; set; }

        /// <summary>
        /// Lists, text and the time slot go back to null, ranges to new empty ranges, the choice
        /// enums to All and the find type to JobsBrowse. This is also the state right after
        /// construction.
        /// </summary>
        public override void Reset()
        {
            Stores = null;
            JobTypes = null;
            JobStatusID = null;
            ScheduledDate = new ValueRange<Date>();
            LineInstallDate = new ValueRange<Date>();
            DepotName = null;
            CrewName = null;
            SecondaryCrew = null;
            FollowUpEmployee = null;
            Track1Description = null;
            Track2Description = null;
            JobCity = null;
            JobZipRange = new ValueRange<string>();
            TimeSlotID = null;
            OrderNumber = null;
            CustomerName = null;
            Salesperson = null;
            JobNumber = null;
            ScheduleProFindType = ScheduleProFindType.JobsBrowse;
            UserChoice1 = ScheduleProChoiceOptions.All;
            UserChoice2 = ScheduleProChoiceOptions.All;
            Occupied = ScheduleProChoiceOptions.All;
            ProviderRecordsCreated = ScheduleProProviderRecordsCreated.All;
            TemporaryLines = ScheduleProTemporaryLines.All;
            CancelledOnHoldJobs = false;
            DeductCapacityLineOnly = false;
            OrderWithRemarkType = null;
            JobsInsertedEditedDateRange = new ValueRange<Date>();
            ShowJobsShowCrewsID = 0;
        }

        protected override void ApplyFilters()
        {
            // Stays null until a detail-line criterion is added; a null value at the end means no
            // XJobDtl subquery is emitted.
            string responsibilityLinesFilters = null;
            // Reused twice: first as the Line_Num comparison operator, later as the 0 or 1 value
            // for InsRecCreated.
            string lineNumFilterOperator = Constant.String.EMPTY;

            // when creating provider records, return undelivered orders whose line PC is in the service range or whose Line Number is greater than 9999
            if (ScheduleProFindType == ScheduleProFindType.CreateProviderRecords)
            {
                AddEqualsClause("[Header].[Del_Date]", Constant.String.EMPTY);
                // Limits the invoice type to a blank or L.
                AddInClause("[Header].[Inv_Type]", new List<string>() {" ","L" });
                // Added as raw text because the two conditions are joined with OR, which the base
                // helpers do not produce here; @ServicePC is bound right after from
                // ProdCode.StartServiceProductCodes.
                SqlCommand.CommandText += " AND ([XJOBDTL].[PC] >= @ServicePC OR [XJOBDTL].[Line_Num] >= 10000)";
                SqlHelper.AddWithValue(SqlCommand, "@ServicePC", Utilities.ConvertType<string>(ProdCode.StartServiceProductCodes, "79"));

            }

            // In browse or quick-edit mode, including cancelled jobs widens the scheduled range to
            // the full Min to Max span and overrides any dates the user entered. The property
            // itself is changed, so the widened range remains after this call.
            if (CancelledOnHoldJobs && ScheduleProFindType.Inlist(ScheduleProFindType.JobsBrowse, ScheduleProFindType.QuickEdit))
            {
                ScheduledDate.From = Date.MinZenlavoDate;
                ScheduledDate.To = Date.MaxZenlavoDate;
            }

            // DailyGrid filters on each line's ScheduledInstallDate; every other type filters on
            // the header's SchStartDate.
            if (ScheduleProFindType == ScheduleProFindType.DailyGrid)
                AddRangeClause("[XJOBDTL].[ScheduledInstallDate]", ScheduledDate);
            else
                AddRangeClause("[XJOBHDR].[SchStartDate]", ScheduledDate);

            ApplyFilteredStores("[XJOBHDR].[Store_Code]", Stores, StoreVisibleType.OrderEntry);
            AddInClause("[XJOBHDR].[DepotName]", DepotName);
            AddInClause("[XJOBHDR].[SecondaryCrew]", SecondaryCrew);
            AddLikeClause("[XJOBHDR].[FollowUpEmployee]", FollowUpEmployee);
            AddLikeClause("[XJOBHDR].[Track1Description]", Track1Description);
            AddLikeClause("[XJOBHDR].[Track2Description]", Track2Description);
            AddLikeClause("[XJOBHDR].[JobCity]", JobCity);
            AddRangeClause("[XJOBHDR].[JobZip]", JobZipRange);
            AddLikeClause("[XJOBHDR].[Inv_Num]", OrderNumber);
            AddLikeClause("[XJOBHDR].[Cust_Name]", CustomerName);
            AddLikeClause("[XJOBHDR].[Salesperson]", Salesperson);
            AddLikeClause("[XJOBHDR].[JobNumber]", JobNumber);


            // Each three-way choice maps No, Yes and DontKnow to the stored values 0, 1 and 2, and
            // All adds no clause; for example, UserChoice1 = Yes adds UserChoice1 = 1.
            if (UserChoice1 == ScheduleProChoiceOptions.No)
                AddEqualsClause("[XJOBHDR].[UserChoice1]", 0, true);
            if (UserChoice1 == ScheduleProChoiceOptions.Yes)
                AddEqualsClause("[XJOBHDR].[UserChoice1]", 1, true);
            if (UserChoice1 == ScheduleProChoiceOptions.DontKnow)
                AddEqualsClause("[XJOBHDR].[UserChoice1]", 2, true);

            if (UserChoice2 == ScheduleProChoiceOptions.No)
                AddEqualsClause("[XJOBHDR].[UserChoice2]", 0, true);
            if (UserChoice2 == ScheduleProChoiceOptions.Yes)
                AddEqualsClause("[XJOBHDR].[UserChoice2]", 1, true);
            if (UserChoice2 == ScheduleProChoiceOptions.DontKnow)
                AddEqualsClause("[XJOBHDR].[UserChoice2]", 2, true);

            if (Occupied == ScheduleProChoiceOptions.No)
                AddEqualsClause("[XJOBHDR].[Occupied]", 0, true);
            if (Occupied == ScheduleProChoiceOptions.Yes)
                AddEqualsClause("[XJOBHDR].[Occupied]", 1, true);
            if (Occupied == ScheduleProChoiceOptions.DontKnow)
                AddEqualsClause("[XJOBHDR].[Occupied]", 2, true);


            // Only adds Cancelled = true when the option is on; with the option off, no Cancelled
            // clause is added.
            if (CancelledOnHoldJobs)
                AddEqualsClause("[XJOBHDR].[Cancelled]", true, false);

            // Lines numbered 10000 and above are temporary lines; for example, NoTemporary gives
            // "Line_Num < 10000".
            if (TemporaryLines != ScheduleProTemporaryLines.All)
            {
                if (TemporaryLines == ScheduleProTemporaryLines.NoTemporary)
                    lineNumFilterOperator = "<";
                if (TemporaryLines == ScheduleProTemporaryLines.TemporaryOnly)
                    lineNumFilterOperator = ">=";
                // For these eight types the test is appended unqualified to the main query, so
                // TemporaryOnly gives " AND (Line_Num >=10000)". For other types it goes into the
                // subquery, where NoTemporary as the first piece gives " ([XJobDtl].[Line_Num] <
                // 10000)".
                if (ScheduleProFindType.Inlist(ScheduleProFindType.CreateProviderRecords, ScheduleProFindType.WeeklyGrid, ScheduleProFindType.ReportsDaily, ScheduleProFindType.DailyGrid, ScheduleProFindType.SummaryReports, ScheduleProFindType.WeeklyReports, ScheduleProFindType.TotalsReports, ScheduleProFindType.TotalsTrackingReports))
                        SqlCommand.CommandText += " AND (Line_Num " + lineNumFilterOperator + "10000)";
                else
                    responsibilityLinesFilters += BuildFilterString("[XJobDtl].[Line_Num]",
                        "10000", lineNumFilterOperator,
                        responsibilityLinesFilters);
            }

            if (DeductCapacityLineOnly)
            {
                // DeductCapacity = 1 follows the same split: it is appended directly for the
                // listed types and goes into the detail subquery otherwise.
                if (ScheduleProFindType.Inlist(ScheduleProFindType.CreateProviderRecords, ScheduleProFindType.WeeklyGrid, ScheduleProFindType.ReportsDaily, ScheduleProFindType.DailyGrid, ScheduleProFindType.SummaryReports, ScheduleProFindType.WeeklyReports, ScheduleProFindType.TotalsReports, ScheduleProFindType.TotalsTrackingReports))
                    SqlCommand.CommandText += " AND (DeductCapacity = 1)";
                else 
                    responsibilityLinesFilters += BuildFilterString("[XJobDtl].[DeductCapacity]", "1", "=", responsibilityLinesFilters);
            }


            if (ProviderRecordsCreated != ScheduleProProviderRecordsCreated.All)
            {
                // NotCreatedOnly and CreatedOnly become InsRecCreated = 0 or = 1, with
                // lineNumFilterOperator holding the value.
                if (ProviderRecordsCreated == ScheduleProProviderRecordsCreated.NotCreatedOnly)
                    lineNumFilterOperator = "0";
                if (ProviderRecordsCreated == ScheduleProProviderRecordsCreated.CreatedOnly)
                    lineNumFilterOperator = "1";
                // This list leaves out WeeklyReports. For that type the InsRecCreated test
                // therefore goes into the detail subquery, while its temporary-line and capacity
                // tests above are appended directly.
                if (ScheduleProFindType.Inlist(ScheduleProFindType.CreateProviderRecords, ScheduleProFindType.WeeklyGrid, ScheduleProFindType.ReportsDaily, ScheduleProFindType.DailyGrid, ScheduleProFindType.SummaryReports, ScheduleProFindType.TotalsReports, ScheduleProFindType.TotalsTrackingReports) )
                    SqlCommand.CommandText += " AND (InsRecCreated = " + lineNumFilterOperator + ")";
                else
                    responsibilityLinesFilters += BuildFilterString("[XJobDtl].[InsRecCreated]", lineNumFilterOperator, "=", responsibilityLinesFilters);
            }

            // time slot
            if (TimeSlotID != null)
            {
                // The time slot is bound as @TimeID, and FilterActive is set here because the
                // clause is appended directly.
                SqlCommand.CommandText += " AND ([XJOBHDR].[SchTimeID] = @TimeID)";
                SqlHelper.AddWithValue(SqlCommand, "@TimeID", TimeSlotID);
                FilterActive = true;
            }

            // job status
            if (JobStatusID != null && JobStatusID.Count != 0)
            {
                // The integer status IDs are joined with commas into the IN list; for example, [2,
                // 5] gives JobCompleted IN (2,5).
                SqlCommand.CommandText += " AND ([XJOBHDR].[JobCompleted] IN (" + string.Join(",", JobStatusID) + "))";
                FilterActive = true;
            }
            
            // job type
            if (JobTypes != null && JobTypes.Count != 0)
            {
                    // For the listed types MaterialType uses the base IN helper; otherwise the
                    // list is quoted for the subquery, so ["A", "B"] becomes
                    // "[XJobDtl].[MaterialType] IN ('A', 'B')".
                    if (ScheduleProFindType.Inlist(ScheduleProFindType.CreateProviderRecords, ScheduleProFindType.WeeklyGrid, ScheduleProFindType.ReportsDaily, ScheduleProFindType.DailyGrid, ScheduleProFindType.SummaryReports, ScheduleProFindType.WeeklyReports, ScheduleProFindType.TotalsReports, ScheduleProFindType.TotalsTrackingReports))
                        AddInClause("[XJobDtl].[MaterialType]", JobTypes);
                    else
                        responsibilityLinesFilters += BuildFilterString("[XJobDtl].[MaterialType]", BuildCommaDelimitedList(JobTypes), "IN", responsibilityLinesFilters);
            }






            // line install date
            if (LineInstallDate != null && LineInstallDate.To != null)
            {
                if (LineInstallDate.From != Date.MinZenlavoDate || LineInstallDate.To != Date.MaxZenlavoDate)     // only filter by date if at least one value has been entered
                {
                    // For browse or quick edit with cancelled jobs, the install range is reset to
                    // the full span and no install-date clause is built in this chain.
                    if (CancelledOnHoldJobs && ScheduleProFindType.Inlist(ScheduleProFindType.JobsBrowse, ScheduleProFindType.QuickEdit))
                    {
                        LineInstallDate.From = Date.MinZenlavoDate;
                        LineInstallDate.To = Date.MaxZenlavoDate;
                    }
                    else if (ScheduleProFindType.Inlist(ScheduleProFindType.CreateProviderRecords, ScheduleProFindType.ReportsDaily, ScheduleProFindType.DailyGrid, ScheduleProFindType.SummaryReports, ScheduleProFindType.WeeklyReports, ScheduleProFindType.TotalsReports, 101))
                        SqlCommand.CommandText += " AND [XJOBDTL].[ScheduledInstallDate] BETWEEN @InstallDateFrom AND @InstallDateTo";
                    else if (ScheduleProFindType.Inlist(ScheduleProFindType.JobsBrowse, ScheduleProFindType.QuickSchedule, ScheduleProFindType.QuickEdit))
                    {
                         // Here the dates are inlined as quoted strings in the subquery. When
                         // crews are chosen, the crew IN list follows the upper bound, so the date
                         // and the crew must match on the same detail line; for crew ["A"] the
                         // piece ends "AND [CrewName] IN('A'))".
                         var dateFrom = "'" + Utilities.ConvertType<string>(LineInstallDate.From) + "'";
                        var dateTo = "'" + Utilities.ConvertType<string>(LineInstallDate.To) + "'";
                        if (CrewName != null && CrewName.Count != 0)
                        {
                            responsibilityLinesFilters += BuildFilterString("[XJobDtl].[ScheduledInstallDate]", dateFrom + " AND " + dateTo + " AND [CrewName] IN" + BuildCommaDelimitedList(CrewName), "Between", responsibilityLinesFilters);
                        }
                        else
                        {
                            responsibilityLinesFilters += BuildFilterString("[XJobDtl].[ScheduledInstallDate]", dateFrom + " AND " + dateTo, "Between", responsibilityLinesFilters);
                        }
                    }
                    // Both parameters are bound for every type that reaches this point, including
                    // types whose branch did not use them.
                    SqlHelper.AddWithValue(SqlCommand, "@InstallDateFrom", LineInstallDate.From);
                    SqlHelper.AddWithValue(SqlCommand, "@InstallDateTo", LineInstallDate.To);
                    FilterActive = true;
                }
            }

            // crew
            if (CrewName != null && CrewName.Count != 0)
            {
                // responsibility lines might have crew name different than dispatch sheets
                if (ScheduleProFindType.Inlist(ScheduleProFindType.CreateProviderRecords, ScheduleProFindType.ReportsDaily, ScheduleProFindType.DailyGrid, ScheduleProFindType.SummaryReports, ScheduleProFindType.WeeklyReports, ScheduleProFindType.TotalsReports))
                    AddInClause("[XJobDtl].[CrewName]", CrewName);
                else if (ScheduleProFindType == ScheduleProFindType.TotalsTrackingReports)
                    AddInClause("[XJOBHDR].[CrewName]", CrewName);
                else if (ScheduleProFindType == ScheduleProFindType.JobsBrowse )
                {
                    // In JobsBrowse the crew goes into the subquery here only when the install
                    // range is the full span. Otherwise nothing is added here, and the
                    // install-date branch above is what combines crew and date.
                    if (LineInstallDate.From == Date.MinZenlavoDate && LineInstallDate.To == Date.MaxZenlavoDate)
                        // meaning line installation date filter is not applicable
                        responsibilityLinesFilters += BuildFilterString("[XJobDtl].[CrewName]", BuildCommaDelimitedList(CrewName), "IN", responsibilityLinesFilters);

                }
                else if (ScheduleProFindType == ScheduleProFindType.WeeklyGrid)
                {
                    // WeeklyGrid ignores which crews were chosen and filters only on whether a
                    // line has a crew. The two assigned options need a non-empty CrewName, the two
                    // unassigned options need an empty one, and any other ID adds nothing. Types
                    // not named in this chain, such as QuickEdit, fall to the final branch and use
                    // the detail subquery.
                    if (ShowJobsShowCrewsID == (int)JobsShowCrewsID.NoReinstallOnlyAssignedCrews || ShowJobsShowCrewsID == (int)JobsShowCrewsID.ReinstallOnlyAssignedCrews)
                        SqlCommand.CommandText += " AND [XJobDtl].[CrewName] != ''";
                    else if (ShowJobsShowCrewsID == (int)JobsShowCrewsID.NoReinstallOnlyUnassignedCrews || ShowJobsShowCrewsID == (int)JobsShowCrewsID.ReinstallOnlyUnassignedCrews)
                        SqlCommand.CommandText += " AND [XJobDtl].[CrewName] = ''";
                }
                else
                    responsibilityLinesFilters += BuildFilterString("[XJobDtl].[CrewName]", BuildCommaDelimitedList(CrewName), "IN", responsibilityLinesFilters);
            }

            // jobs inserted edited
            if (JobsInsertedEditedDateRange != null && JobsInsertedEditedDateRange.To != null)
            {
                // SQL Server style 112 turns each timestamp into yyyymmdd text, which is compared
                // with the bound From and To values. Both matches a job that was inserted or
                // changed in the range, and any other flag value adds no clause.
                switch (InsertedUpdatedFlag)
                {
                    case ScheduleProDatesApplyTo.Both:
                        SqlCommand.CommandText += " AND ((Convert(varchar(10), [XJOBHDR].[InsertedDateTime], 112) between @InsertedDateFrom AND @InsertedDateTo) OR (Convert(varchar(10), [XJOBHDR].[LastChangedDateTime], 112) between @InsertedDateFrom AND @InsertedDateTo))";                        
                        SqlHelper.AddWithValue(SqlCommand, "@InsertedDateFrom", JobsInsertedEditedDateRange.From);
                        SqlHelper.AddWithValue(SqlCommand, "@InsertedDateTo", JobsInsertedEditedDateRange.To);
                        break;
                    case ScheduleProDatesApplyTo.Inserted:
                        SqlCommand.CommandText += " AND (Convert(varchar(10), [XJOBHDR].[InsertedDateTime], 112) between @InsertedDateFrom AND @InsertedDateTo)" ;
                        SqlHelper.AddWithValue(SqlCommand, "@InsertedDateFrom", JobsInsertedEditedDateRange.From);
                        SqlHelper.AddWithValue(SqlCommand, "@InsertedDateTo", JobsInsertedEditedDateRange.To);
                        break;
                    case ScheduleProDatesApplyTo.Updated:
                        SqlCommand.CommandText += " AND (Convert(varchar(10), [XJOBHDR].[LastChangedDateTime], 112) between @InsertedDateFrom AND @InsertedDateTo)" ;
                        SqlHelper.AddWithValue(SqlCommand, "@InsertedDateFrom", JobsInsertedEditedDateRange.From);
                        SqlHelper.AddWithValue(SqlCommand, "@InsertedDateTo", JobsInsertedEditedDateRange.To);
                        break;
                }

                if (JobsInsertedEditedDateRange != null)
                {
                    // Unlike the install-date check, both ends here are compared with
                    // MinZenlavoDate.
                    if (JobsInsertedEditedDateRange.From != Date.MinZenlavoDate || JobsInsertedEditedDateRange.To != Date.MinZenlavoDate)     // only filter by date if at least one value has been entered
                    {
                        // FilterActive depends only on this check, while the clause above is added
                        // whatever the range holds.
                        FilterActive = true;
                    }
                }
           
            }

            
            if (responsibilityLinesFilters != null)
            {
                // Every detail-line piece is ANDed inside one subquery, so a job matches only if a
                // single XJobDtl line meets all of them. For example, NoTemporary plus
                // DeductCapacityLineOnly gives "Where  ([XJobDtl].[Line_Num] < 10000) AND
                // ([XJobDtl].[DeductCapacity] = 1)".
                SqlCommand.CommandText += " AND ([XJOBHDR].[JobID] IN (Select [JobId] FROM [dbo].[XJobDtl] With (NoLock) Where " + responsibilityLinesFilters + " Group By JobID))";
                FilterActive = true;
            }

            // orders with remark type
            if (OrderWithRemarkType != null)
            {
                // Keeps jobs whose order has a CMNOTES remark of the bound type, joined to Header
                // through RelatedTableID and SeqNum with RelatedTable 9. This clause does not set
                // FilterActive.
                SqlCommand.CommandText += " AND ([XJOBHDR].[Inv_Num] IN(Select X.Inv_Num FROM CMNOTES Y with (NOLOCK) INNER JOIN Header X with (NOLOCK) ON Y.RelatedTableID = X.SeqNum WHERE Y.RelatedTable = 9 AND Y.RemarkType = @RemarkType))";
                SqlHelper.AddWithValue(SqlCommand, "@RemarkType", OrderWithRemarkType);
            }
        }

        /// <summary>
        /// Returns a parenthesized list of quoted strings with each embedded quote doubled, or an
        /// empty string for an empty list. For example, ["A", "O'B"] gives ('A', 'O''B'). A null
        /// element becomes '', and a null list throws on Count, so callers check for null first.
        /// </summary>
        public static string BuildCommaDelimitedList(List<string> myStringList)
        {
            var myCommaDelimitedString = "";
            var delimiter = "";
            if (myStringList.Count > 0)
            {
                myCommaDelimitedString = "(";
                foreach (var c in myStringList)
                {
                    myCommaDelimitedString = myCommaDelimitedString + delimiter + @"'" + c?.Replace("'", "''") + @"'";
                    delimiter = ", ";
                }
                myCommaDelimitedString += ")";
            }
            return myCommaDelimitedString;
        }

        /// <summary>
        /// filterStr is only tested for null: the first piece of a chain gets a leading " (", later
        /// pieces get " AND (", and the caller appends the result. For example, column
        /// "[XJobDtl].[DeductCapacity]" with "1" and "=" as the first piece returns "
        /// ([XJobDtl].[DeductCapacity] = 1)". The parameters text is inserted as given.
        /// </summary>
        public static string BuildFilterString(string columnName, string parameters, string inoperator, string filterStr)
        {
            string filterquery;
            if (filterStr != null)
                filterquery = " AND ("+ columnName + " " + inoperator + " " + parameters + ")";
            else
                filterquery = " (" + columnName + " " + inoperator + " " + parameters + ")";
            return filterquery;
        }
    }

}
